/*
 * Declares operations for deal item group rules in a store. They cover selection lists as
 * ItemCollection, lookups that return StoreDealItemGroupRule entities, a view model of all rules,
 * and insert, update, delete and status change driven by DealItemGroupRule models.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IDealItemsGroupRuleService
    {
        Task<List<ItemCollection>> GetAllCollection(int storeId);
        Task<List<ItemCollection>> GetDealGroupItemTypeCollection(int storeId);
        Task<List<ItemCollection>> GetDealGroupRuleTypeCollection(int storeId);
        Task<List<ItemCollection>> GetRuleByGroup(int storeId, int groupId);
        Task<StoreDealItemGroupRule> GetRuleType(int storeId, int ruleId);
        /// <summary>
        /// Named GetById with a groupId parameter, yet it returns a single rule entity.
        /// </summary>
        Task<StoreDealItemGroupRule> GetById(int storeId, int groupId);
        Task<DealItemGroupRuleViewModel> GetAll(int storeId);
        /// <summary>
        /// Get, Delete and UpdateStatus take the rule id before storeId, the reverse of GetRuleType
        /// and GetById. All are int, so a swapped call compiles and passes the wrong values.
        /// </summary>
        Task<StoreDealItemGroupRule> Get(int id, int storeId);
        Task<RequestResponse> Insert(DealItemGroupRule Model, int storeId, int userId);
        Task<RequestResponse> Update(DealItemGroupRule Model, int id, int storeId);
        Task<RequestResponse> Delete(int id, int storeId);
        Task<RequestResponse> UpdateStatus(int id, int storeId);
    }
}
