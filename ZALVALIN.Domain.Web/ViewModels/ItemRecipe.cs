/*
 * Links menu items to the inventory they use. ItemRecipeBySize keys a menu item and size by int
 * ids, while ItemRecipe names the menu group, item and size and the inventory group, item and
 * measurement as string id and name pairs.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemRecipeBySize
    {
        public int id { get; set; }
        public int menuItemId { get; set; }
        public int menuItemSizeId { get; set; }
    }

    public class ItemRecipe
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? menuItemGroupId { get; set; }
        public string? menuItemGroupName { get; set; }
        public string? menuItemId { get; set; }
        public string? menuItemName { get; set; }
        public string? menuItemSizeId { get; set; }
        public string? menuItemSizeName { get; set; }
        public string? inventoryItemGroupId { get; set; }
        public string? inventoryItemGroupName { get; set; }
        public string? inventoryItemId { get; set; }
        public string? inventoryItemName { get; set; }
        /// <summary>
        /// unitsUsed is a decimal, so a recipe can use part of a unit, such as 0.25.
        /// </summary>
        public decimal unitsUsed { get; set; }
        public string? inventoryItemMeasurementId { get; set; }
        public string? inventoryItemMeasurementName { get; set; }

        public bool isActive { get; set; }
        public string? createdBy { get; set; }
        public DateTime createdOn { get; set; }
    }
}
