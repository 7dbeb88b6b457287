/*
 * A tax total for a whole order, linked to the store tax and holding its own Name and Amount on
 * the row.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderTax : EntityBase
    {
        public Int32 OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        /// <summary>
        /// TaxId is required, so every row must name a StoreTax; the navigation here is called
        /// StoreTax, while OrderItemTax calls its own Tax.
        /// </summary>
        public Int32 TaxId { get; set; }
        [ForeignKey("TaxId")]
        public StoreTax StoreTax { get; set; }
        public String Name { get; set; }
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
