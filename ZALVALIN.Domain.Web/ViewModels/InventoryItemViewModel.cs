/*
 * Carries one page of inventory items with the group, location, vendor, measurement and display
 * order choices offered beside them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryItemViewModel
    {
        public List<InventoryItem>? listItem { get; set; }
        public List<ItemCollection>? listGroup { get; set; }
        public List<ItemCollection>? listLocation { get; set; }
        public List<ItemCollection>? listVendor { get; set; }
        public List<ItemCollection>? listMeasurement { get; set; }
        public List<Int32>? listDisplayOrder { get; set; }
        public paging paging { get; set; }
    }
}
