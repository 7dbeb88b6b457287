/*
 * A tax applied to an item within an order, naming the store tax, its rate type and the rate.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemTax : EntityBase
    {
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        /// <summary>
        /// The key is the StoreItem, not an OrderItem, so two lines of the same item in one order
        /// share the same ItemId here.
        /// </summary>
        public Int32 ItemId { get; set; }
        [ForeignKey("ItemId")]
        public StoreItem Item { get; set; }
        public Int32 TaxId { get; set; }
        [ForeignKey("TaxId")]
        public StoreTax Tax { get; set; }

        public Int32 RateTypeId { get; set; }
        [ForeignKey("RateTypeId")]
        public RateType RateType { get; set; }
        public Decimal Rate { get; set; }

        public Boolean isActive { get; set; }
        public DateTime CreatedOn { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
