/*
 * Records one receipt of goods against a purchase order line, with the quantity and unit price
 * received and creation data. Several receipts can point at the same line through
 * purchaseOrderItemId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryPurchaseOrderItemReceived : EntityBase
{
    public int? purchaseOrderItemId { get; set; }
    public int? quantity { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal? unitPrice { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(purchaseOrderItemId))]
    public virtual StoreInventoryPurchaseOrderItem? StoreInventoryPurchaseOrderItem { get; set; }
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }
}
