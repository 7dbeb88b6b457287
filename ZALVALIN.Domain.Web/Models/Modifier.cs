/*
 * Flat record that holds one modifier's fields and one choice's fields side by side, so every
 * choice row repeats the modifier's Id, Name, TypeId, Required and MaxCan.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class Modifier
    {
        // Modifier 
        public string Id { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public int Required { get; set; }
        public int MaxCan { get; set; }

        // Modifier Choice
        public string ModifierId { get; set; }
        public string ChoiceId { get; set; }
        public string ChoiceName { get; set; }
        public bool IsChargeable { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
