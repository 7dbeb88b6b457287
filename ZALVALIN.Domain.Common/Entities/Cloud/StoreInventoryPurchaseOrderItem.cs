/*
 * Represents one line of a purchase order: an inventory item, its unit, a whole-number quantity
 * and a unit price. orderId ties the line to its order, and receipts recorded against the line are
 * collected in StoreInventoryPurchaseOrderItemReceiveds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryPurchaseOrderItem : EntityBase
{
    public int? orderId { get; set; }
    public int? itemId { get; set; }
    public int? measurementId { get; set; }
    public int? quantity { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal? unitPrice { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(itemId))]
    public virtual StoreInventoryItem? StoreInventoryItem { get; set; }
    [ForeignKey(nameof(orderId))]
    public virtual StoreInventoryPurchaseOrder? StoreInventoryPurchaseOrder { get; set; }
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }
    /// <summary>
    /// Refers to a store-level measurement, the same kind of record an inventory item points to
    /// through its own measurementId.
    /// </summary>
    [ForeignKey(nameof(measurementId))]
    public virtual StoreInventoryMeasurement? StoreInventoryMeasurement { get; set; }

    //Select
    public virtual ICollection<StoreInventoryPurchaseOrderItemReceived>? StoreInventoryPurchaseOrderItemReceiveds { get; set; }
}
