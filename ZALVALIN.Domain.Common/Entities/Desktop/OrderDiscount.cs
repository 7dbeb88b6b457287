/*
 * Discount applied to a whole order, holding the discount and the staff access it references, the
 * rate type, rate and amount, an active flag and a creation time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderDiscount:EntityBase
{
    /// <summary>
    /// Single-column key to Order, while Discount and StaffAccess use id-plus-sync-id pairs.
    /// </summary>
    public int OrderId { get; set; }
    [ForeignKey("OrderId")]
    public Order Order { get; set; }
    public int DiscountId { get; set; }
    public string DiscountSyncId { get; set; }
    [ForeignKey("DiscountId,DiscountSyncId")]
    public  Discount Discount { get; set; }
    public int AccessId { get; set; }
    public string AccessSyncId { get; set; }
    [ForeignKey("AccessId,AccessSyncId")]
    public virtual  StaffAccess StaffAccess { get; set; }
    public int RateTypeId { get; set; }
    public decimal Rate { get; set; }
    public decimal Amount { get; set; }
    public bool isActive { get; set; }

    public DateTime CreatedOn { get; set; }
}
