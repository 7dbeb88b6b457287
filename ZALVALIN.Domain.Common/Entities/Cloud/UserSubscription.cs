/*
 * Entity tying a user to a subscription plan between a start date and an expiry date. The expired
 * and grace-period states are stored flags, not values computed from those dates.
 */
using System;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserSubscription : EntityBase
    {
        public DateTime subscriptionStartedon { get; set; }
        public DateTime subscriptionExpireOn { get; set; }
        public bool isSubscriptionExpired { get; set; }
        public bool isInGracePeriod { get; set; }
        public int userId { get; set; }
        public int SubscriptionPlanId { get; set; }
        public virtual SubscriptionPlan SubscriptionPlan { get; set; }
        public virtual User User { get; set; }
    }
}
