/*
 * Keeps one status entry for a purchase order: an orderStatus value, with who recorded it and when
 * held in createdBy and createdOn.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryPurchaseOrderStatus : EntityBase
{
    public int? orderId { get; set; }
    public int? orderStatus { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(orderId))]
    public virtual StoreInventoryPurchaseOrder? StoreInventoryPurchaseOrder { get; set; }
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }
}
