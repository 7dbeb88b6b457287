/*
 * Describes a subscription plan: name, type, an optional duration, the allowdedStoreCount and
 * allowdedChainCount limits, grace days after expiry, update time and updater id, and the user
 * subscriptions on it.
 */
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SubscriptionPlan : EntityBase
    {
        public string name { get; set; }
        public string type { get; set; }
        public int? duration { get; set; }
        public int allowdedStoreCount { get; set; }
        public int allowdedChainCount { get; set; }
        public int graceDaysAfterPlanExpiration { get; set; }
        public DateTime updatedOn { get; set; }
        public int updatedBy { get; set; }
        public virtual ICollection<UserSubscription> UserSubscriptions { get; set; }
    }
}
