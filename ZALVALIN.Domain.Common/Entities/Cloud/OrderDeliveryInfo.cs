/*
 * Delivery details for an order, linking it to a customer, a delivery address, the updating user
 * and a store.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderDeliveryInfo : EntityBase
    {
        /// <summary>
        /// All four keys are nullable, so each link is optional and a row can be saved before its
        /// order, customer or address is set.
        /// </summary>
        public int? OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public int? CustomerId { get; set; }
        [ForeignKey("CustomerId")]
        public CustomerInfo CustomerInfo { get; set; }

        public int? DeliveryAddressId { get; set; }
        [ForeignKey("DeliveryAddressId")]
        public CustomerDeliveryAddress CustomerDeliveryAddress { get; set; }
        public int? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }
        public Boolean isActive { get; set; }
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }

    }
}
