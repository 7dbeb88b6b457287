/*
 * Carries one page of recipe rows with the menu item group, inventory group and display order
 * choices offered beside them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemRecipeViewModel
    {
        public List<ItemRecipe>? listItem { get; set; }
        public List<ItemCollection>? listItemGroup { get; set; }
        public List<ItemCollection>? listInventoryGroup { get; set; }
        public List<Int32>? listDisplayOrder { get; set; }
        public paging paging { get; set; }
    }
}
