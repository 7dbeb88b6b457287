/*
 * Carries one page of purchase orders, an order number in plain and encrypted form, an order date
 * as text, and the vendor and inventory group choices.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryPurchaseOrderViewModel
    {
        public string? orderNo { get; set; }
        public string? encryptedOrderNo { get; set; }
        public string? orderDate { get; set; }
        public List<InventoryPurchaseOrder>? listItem { get; set; }
        public List<ItemCollection>? listVendor { get; set; }
        public List<ItemCollection>? listInventoryGroup { get; set; }
        public paging paging { get; set; }
    }

}
