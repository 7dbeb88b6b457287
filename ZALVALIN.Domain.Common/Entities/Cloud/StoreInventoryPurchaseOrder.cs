/*
 * Holds a purchase order that a store places with one vendor, with its number, account, date,
 * amount and an orderStatus value. Its lines are reached through StoreInventoryPurchaseOrderItems.
 * A list of StoreInventoryPurchaseOrderStatus rows, each with its own orderStatus, also belongs to
 * the order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreInventoryPurchaseOrder : EntityBase
{
    public int? storeId { get; set; }
    public string? orderNumber { get; set; }
    public string? accountNumber { get; set; }
    public int? vendorId { get; set; }
    public DateTime? orderDate { get; set; }
    /// <summary>
    /// orderAmount is stored with two decimal places, and this class does not derive it from the
    /// lines.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal? orderAmount { get; set; }
    public int? orderStatus { get; set; }
    public string? description { get; set; }
    public bool? isActive { get; set; }
    public DateTime? createdOn { get; set; }
    public int? createdBy { get; set; }

    //Include
    [ForeignKey(nameof(createdBy))]
    public virtual User? User { get; set; }

    //Select
    public virtual ICollection<StoreInventoryPurchaseOrderStatus>? StoreInventoryPurchaseOrderStatus
    { get; set; }
    public virtual ICollection<StoreInventoryPurchaseOrderItem>? StoreInventoryPurchaseOrderItems { get; set; }
    public virtual Store? Store { get; set; }
    [ForeignKey(nameof(vendorId))]
    public virtual StoreInventoryVendor? StoreInventoryVendor { get; set; }
}
