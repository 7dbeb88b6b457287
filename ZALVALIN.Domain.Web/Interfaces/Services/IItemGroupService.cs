/*
 * Declares item group operations: many store-scoped ItemCollection lookups that differ in which
 * groups they include, single group fetches, CRUD that takes a userId for every change, pizza
 * group checks, and sync members that return Desktop ItemGroup updates.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemGroupService
    {
        Task<List<ItemCollection>> GetAllActiveGroupCollection(int storeId);

        Task<List<ItemCollection>> GetDealGroup(int storeId);

        Task<List<ItemCollection>> GetAllGroupCollectionExpectedDealsCombo(int storeId);

        Task<List<ItemCollection>> GetAllGroupCollectionExpectedPizzaCombo(int storeId);

        Task<List<ItemCollection>> GetAllPizzaGroupCollection(int storeId);

        Task<List<ItemCollection>> GetAllComboGroupCollection(int storeId);

        /// <summary>
        /// GetGroupById takes storeId first, while GetGroup below takes id first; both are ints, so
        /// a swapped call compiles silently.
        /// </summary>
        Task<StoreItemGroup> GetGroupById(int storeId, int groupId);

        Task<StoreItemGroupViewModel> GetAllGroup(int storeId);

        Task<StoreItemGroup> GetGroup(int id, int storeId);

        Task<RequestResponse> Insert(StoreItemGroup Model, int storeId, int userId);

        /// <summary>
        /// Update, Delete and UpdateStatus put id before storeId and userId, unlike most other
        /// services in this namespace, which lead with storeId.
        /// </summary>
        Task<RequestResponse> Update(StoreItemGroup Model, int id, int storeId, int userId);

        Task<RequestResponse> Delete(int id, int storeId, int userId);

        Task<RequestResponse> UpdateStatus(int id, int storeId, int userId);

        Task<List<ItemCollection>> GetAllGroupCollectionExceptCombo(int storeId);

        Task<List<ItemCollection>> GetAllGroupCollectionExceptPizza(int storeId);

        Task<bool> IsPizzaGroup(int storeId, int groupId);

        Task<bool> HasAnyPizzaGroup(int storeId);

        /// <summary>
        /// GetUpdates, FinalizeSync and ResetSync are all scoped by storeId. FinalizeSync returns a
        /// ValueTask, which must be awaited only once.
        /// </summary>
        Task<List<ItemGroup>> GetUpdates(int storeId);

        ValueTask FinalizeSync(int storeId);

        Task<RequestResponse> ResetSync(int storeId);
    }
}
