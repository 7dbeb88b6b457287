/*
 * One payment taken against an order, with its mode, amount, date and an optional updating user.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderPayment: EntityBase
    {
        /// <summary>
        /// OrderId is required, and an order's OrderPayment collection gathers every payment row
        /// that points to it.
        /// </summary>
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public int paymentMode { get; set; }
        public Decimal Amount { get; set; }
        public Boolean IsActive { get; set; }
        public DateTime paymentDate { get; set; }


        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
