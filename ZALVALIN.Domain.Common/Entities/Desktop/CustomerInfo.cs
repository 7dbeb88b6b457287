/*
 * Stores a customer's contact details and active flag, with links to delivery addresses and order
 * delivery entries.
 */
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class CustomerInfo : EntityBase
{
    public string firstName { get; set; }

    public string lastName { get; set; }

    public string email { get; set; }

    public string phone { get; set; }

    public string notes { get; set; }

    public DateTime createdOn { get; set; }

    public bool isActive { get; set; }

    /// <summary>
    /// Empty set on construction, unlike OrderDeliveryInfo below, which stays null on a new
    /// instance.
    /// </summary>
    public virtual ICollection<CustomerDeliveryAddress> CustomerDeliveryAddress { get; set; } = new HashSet<CustomerDeliveryAddress>();

    public virtual ICollection<OrderDeliveryInfo> OrderDeliveryInfo { get; set; }
}
