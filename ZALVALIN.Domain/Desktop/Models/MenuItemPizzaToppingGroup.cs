/*
 * Topping group for a pizza item. It holds master toppings as Topping and the item's toppings as
 * MenuItemPizzaTopping rows.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class MenuItemPizzaToppingGroup
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The bool flags have string counterparts in Required and Multiselect, and nothing here
        /// keeps the two forms in step.
        /// </summary>
        public bool IsMultiSelect { get; set; }
        public bool IsRequired { get; set; }
        public string Required { get; set; }
        public string Multiselect { get; set; }
        public string Background { get; set; }
        public bool IsSelected { get; set; }
        public List<Topping> listMasterToppings { get; set; }
        public List<MenuItemPizzaTopping> listTopping { get; set; }
    }
}
