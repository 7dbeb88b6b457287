/*
 * Models a purchase order placed with an inventory vendor, covering the order header, its line
 * items and its status history. InventoryPurchaseOrder owns two nullable lists, one of
 * InventoryPurchaseOrderItem lines and one of InventoryPurchaseOrderStatus entries, so one object
 * can carry the whole order.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryPurchaseOrder
    {
        public int id { get; set; }
        public string? itemId { get; set; }
        public string? orderNo { get; set; }
        public string? accountNo { get; set; }
        public string? vendorId { get; set; }
        public string? vendorName { get; set; }
        /// <summary>
        /// orderStatus is a numeric code, and each entry in listOrderStatus records the same kind
        /// of code along with who set it and when.
        /// </summary>
        public int orderStatus { get; set; }
        public int orderStatusName { get; set; }
        public DateTime orderDate { get; set; }
        public decimal orderAmount { get; set; }
        public string? orderDetails { get; set; }

        public bool isActive { get; set; }
        public int displayOrder { get; set; }
        public string? createdBy { get; set; }
        public DateTime createdOn { get; set; }
        public List<InventoryPurchaseOrderItem>? listInventory { get; set; }
        public List<InventoryPurchaseOrderStatus>? listOrderStatus { get; set; }
    }

    public class InventoryPurchaseOrderItem
    {
        public int id { get; set; }
        /// <summary>
        /// orderId is a string here but an int in InventoryPurchaseOrderStatus, so the two child
        /// types refer to their order in different forms.
        /// </summary>
        public string? orderId { get; set; }
        public string? groupId { get; set; }
        public string? groupName { get; set; }
        public string? itemId { get; set; }
        public string? itemName { get; set; }
        public int quantity { get; set; }
        public decimal unitPrice { get; set; }
        /// <summary>
        /// The received quantity and unit price sit beside the ordered ones, so ordered and
        /// received figures can differ on a single line.
        /// </summary>
        public int receivedQuantity { get; set; }
        public decimal receivedUnitPrice { get; set; }

        public bool isActive { get; set; }
    }
    public class InventoryPurchaseOrderStatus
    {
        public int id { get; set; }
        public int orderId { get; set; }
        public int orderStatus { get; set; }
        public bool isActive { get; set; }
        public string? createdBy { get; set; }
        public DateTime createdOn { get; set; }
    }
}
