/*
 * Declares the asynchronous operations on deal item-group rules within a store, keyed by storeId,
 * with every result wrapped in RequestResponse.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IDealItemsGroupRuleHttpService
{
    Task<RequestResponse<DealItemGroupRuleViewModel>> GetAll(string storeId);
    Task<RequestResponse<DealItemGroupRule>> Get(string storeId, string id);
    Task<RequestResponse> Insert(DealItemGroupRule model, string storeId);
    Task<RequestResponse> Update(DealItemGroupRule model, string storeId);
    Task<RequestResponse> Delete(string storeId, string id);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    /// <summary>
    /// These two lookups both return lists of ItemCollection. This one takes a group id, while the
    /// next takes a rule id.
    /// </summary>
    Task<RequestResponse<List<ItemCollection>>> GetRulesByItemGroup(string storeId, string groupId);
    Task<RequestResponse<List<ItemCollection>>> GetItemGroupByRuleType(string storeId, string ruleId);
}
