/*
 * Tax rate applied to an item within an order, with the tax kept as TaxId and TaxSyncId but no
 * navigation property, plus rate type, rate, active flag and creation time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderItemTax : EntityBase
{
    public int OrderId { get; set; }
    [ForeignKey("OrderId")]
    public Order Order { get; set; }
    public int ItemId { get; set; }
    public string ItemSyncId { get; set; }
    [ForeignKey("ItemId,ItemSyncId")]
    public Item Item { get; set; }
    public int TaxId { get; set; }
    public string TaxSyncId { get; set; }
    public int RateType { get; set; }
    public decimal Rate { get; set; }
    public bool isActive { get; set; }

    public DateTime CreatedOn { get; set; }
}
