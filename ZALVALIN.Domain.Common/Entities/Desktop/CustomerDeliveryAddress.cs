/*
 * Saved delivery address for a customer. It holds coordinates as strings, a delivery charge and a
 * driver compensation per address, and links to its owning CustomerInfo and the OrderDeliveryInfo
 * records that use it.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class CustomerDeliveryAddress : EntityBase
    {

        public string latitude { get; set; }
        public string longitude { get; set; }
        public string address { get; set; }
        public string remarks { get; set; }
        public decimal deliveryCharges { get; set; }
        public decimal driverCompensation { get; set; }
        /// <summary>
        /// CustomerId is nullable, so an address can exist without an owner. The ForeignKey
        /// attribute ties this column to the CustomerInfo navigation.
        /// </summary>
        public int? CustomerId { get; set; }
        [ForeignKey("CustomerId")]
        public CustomerInfo CustomerInfo { get; set; }
        public DateTime createdOn { get; set; }
        public bool isActive { get; set; }
        public virtual ICollection<OrderDeliveryInfo> OrderDeliveryInfo { get; set; }
    }
}
