/*
 * Describes one ingredient size option tied to a pizza size by string id and name, with its own
 * description, active flag and display position.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaIngredientSize
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? name { get; set; }
        public string? description { get; set; }
        public string? pizzaSizeId { get; set; }
        public string? pizzaSize { get; set; }
        public bool isActive { get; set; }
        public int displayOrder { get; set; }
    }
}
