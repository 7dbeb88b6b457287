/*
 * A discount applied to a single order line rather than the whole order, with the same rate type,
 * rate and amount fields as OrderDiscount.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemDiscount : EntityBase
    {
        public OrderItemDiscount()
        {

        }
        public Int32 DiscountId { get; set; }
        [ForeignKey("DiscountId")]
        public StoreDiscount StoreDiscount { get; set; }

        public int? StaffAccessId { get; set; }
        [ForeignKey("StaffAccessId")]
        public virtual StoreStaffAccess StoreStaffAccess { get; set; }

        /// <summary>
        /// The non-nullable OrderItemId ties each row to one OrderItem, and that item's
        /// OrderItemDiscounts collection is the other side of this key.
        /// </summary>
        public Int32 OrderItemId { get; set; }
        [ForeignKey("OrderItemId")]
        public OrderItem OrderItem { get; set; }

        public Int32 RateTypeId { get; set; }
        public Decimal Rate { get; set; }
        public Decimal Amount { get; set; }
        public Boolean isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }


        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
