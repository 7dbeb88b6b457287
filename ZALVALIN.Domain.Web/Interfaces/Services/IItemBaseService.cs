/*
 * Declares item lookups, sync reset and finalize calls scoped by store, a synchronous item code
 * builder, and a bulk add of groups together with their items. IItemService extends this
 * interface, so any member added here must also be implemented by every IItemService implementer.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemBaseService
    {
        Task<StoreItem> GetBasicDetails(int storeId, int itemId);

        Task<enumItemType> GetItemType(int storeId, int itemId);

        Task<List<ItemCollection>> GetSize(int storeId, int itemId);

        /// <summary>
        /// sizeId is nullable; how a null size is resolved is left to the implementation.
        /// </summary>
        Task<decimal> GetAllDayPrice(int storeId, int itemId, int? sizeId);

        ValueTask FinalizeSync(int storeId);

        Task<RequestResponse> ResetSync(int storeId);

        Task<List<ItemCollection>> GetCollectionByGroup(int storeId, int groupId);

        /// <summary>
        /// GetItemCode is synchronous and builds its string only from the group name, the item name
        /// and maxItemId.
        /// </summary>
        string GetItemCode(string groupName, string itemName, int maxItemId);

        Task AddGroupAndItems(List<StoreItemGroup> itemGroups, List<StoreItem> items, int userId, int storeId);
    }
}
