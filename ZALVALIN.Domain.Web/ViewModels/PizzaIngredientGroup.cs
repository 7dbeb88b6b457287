/*
 * Describes one pizza topping group in a store: its name, whether several toppings may be picked,
 * whether a choice is required, extra info, display position and background.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaIngredientGroup
    {
        public int id { get; set; }
        public string? name { get; set; }
        public bool isMultiSelect { get; set; }
        public bool isOptionSelectionRequired { get; set; }        
        public string? addInfo { get; set; }
        public bool isActive { get; set; }
        public int storeId { get; set; }
        public int displayOrder { get; set; }
        public string? itemId { get; set; }
        public string? toppingsBackground { get; set; }
    }
}
