/*
 * Declares item operations that take an int itemType, so one contract serves several kinds of
 * item: paged listing, loading and inserting basic details, a full item fetch, status change,
 * image path updates, and ItemCollection lookups scoped by group.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemCommonService
    {
        Task<List<ItemCollection>> GetItemCollectionBySize(int storeId, int groupId);

        Task<List<DefaultPizzaSize>> GetDefaultPizzaDetails(int storeId, int itemId);

        Task<string> UpdateImage(int id, string path, int storeId, int userId);

        Task<string> UpdateGroupImage(int id, string path, int storeId, int userId);

        /// <summary>
        /// Here itemType is the last argument, after the paging values; pageSize is nullable.
        /// </summary>
        Task<ItemViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize, int itemType);

        string GetItemCode(string groupName, string itemName, int maxItemId);

        Task<int> GetMaxDisplayOrder(int storeId, int groupId, int type);

        Task<ItemModel> GetBasicDetails(int storeId, int itemId, int itemType);

        /// <summary>
        /// InsertBasicDetails is synchronous and takes item by ref, so an implementation may
        /// replace the caller's StoreItem. The display order, code and image are supplied by the
        /// caller; this contract also offers GetMaxDisplayOrder and GetItemCode, which return
        /// values of those types.
        /// </summary>
        void InsertBasicDetails(int userId, int storeId, ref StoreItem item, ItemModel modelItem, int itemType, int displayOrder, string code, string image);

        Task<ItemInsertViewModel> Get(int storeId, int itemId, int itemType);

        Task<RequestResponse> UpdateStatus(int storeId, int userId, int itemId);

        /// <summary>
        /// Three group-scoped collection lookups follow; only this one also takes an itemType.
        /// </summary>
        Task<List<ItemCollection>> GetItemsCollection(int storeId, int groupId, int itemType);

        Task<List<ItemCollection>> GetItemsCollectionListByGroup(int storeId, int groupId);

        Task<List<ItemCollection>> GetItemsCollectionByGroup(int storeId, int groupId);
    }
}
