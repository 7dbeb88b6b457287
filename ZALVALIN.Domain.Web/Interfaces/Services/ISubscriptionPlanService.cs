/*
 * Declares lookup of a subscription plan by its name and creation of a UserSubscription that ties
 * a user to a named plan.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ISubscriptionPlanService
    {
        Task<SubscriptionPlan> GetPlanIdByName(string planName);

        /// <summary>
        /// To add UserSubscription
        /// </summary>
        /// <returns></returns>
        Task<UserSubscription> AddUserPlan(User user, string planName);
    }
}
