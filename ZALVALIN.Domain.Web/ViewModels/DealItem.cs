/*
 * Describes one slot in a deal: its deal item group and rule, plus the menu group, item and size
 * picked, each held as an id and display-name pair, along with pricing fields.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Security.Claims;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DealItem
    {
        public Int32 id { get; set; }
        public string? itemId { get; set; }
        public string? dealItemGroupId { get; set; }
        public string? dealItemGroup { get; set; }
        public string? dealItemGroupRuleId { get; set; }
        public string? dealItemGroupRule { get; set; }
        public string? menuGroupId { get; set; }
        public string? menuGroup { get; set; }
        public string? menuItemId { get; set; }
        public string? menuItem { get; set; }
        public string? menuItemSizeId { get; set; }
        public string? menuItemSize { get; set; }
        /// <summary>
        /// isChargeable and isPriceOverride are separate flags beside Price, and the per-topping
        /// unit prices sit in their own nullable list.
        /// </summary>
        public bool isChargeable { get; set; }
        public bool isPriceOverride { get; set; }
        public decimal Price { get; set; }
        public List<decimal>? listPizzaToppingUnitPrice { get; set; }
    }
}
