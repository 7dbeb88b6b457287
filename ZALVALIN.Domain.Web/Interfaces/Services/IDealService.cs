/*
 * Declares the deal service, which works on store items and groups and their default pizza sizes
 * and toppings. It covers paged listing filtered by search text and item type, and the data for
 * the create and edit screens. It also covers insert and update from models, status change,
 * delete, image path updates for items and groups, collection lists for selection, and an all-day
 * price lookup.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IDealService
    {
        Task<List<ItemCollection>> GetItemCollectionBySize(int storeId, int groupId);
        Task<List<DefaultPizzaSize>> GetDefaultPizzaDetails(int storeId, int itemId);
        Task<List<StoreItemDefaultPizzaSize>> GetAllDefaultPizzaDetails(int storeId, int id);
        Task DeleteAllDefaultPizzaSizes(int storeId, int itemId);
        Task<List<StoreItemDefaultPizzaIngredient>> GetAllDefaultPizzaToppings(int storeId, int itemId);
        Task DeleteAllDefaultPizzaToppings(int storeId, int itemId);
        Task AddGroupAndItems(List<StoreItemGroup> itemGroups, List<StoreItem> items, int userId, int storeId);
        /// <summary>
        /// Both image updates take an id and a path and return a string.
        /// </summary>
        Task<string> UpdateImage(int id, string path);
        Task<string> UpdateGroupImage(int id, string path);
        Task<List<StoreItem>> GetAllItems(int storeId);
        Task<DealViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize, int itemType);
        /// <summary>
        /// Synchronous; builds a code from the group and item names plus maxItemId, which the
        /// caller supplies.
        /// </summary>
        string GetItemCode(string groupName, string itemName, int maxItemId);
        Task<int> GetMaxDisplayOrder(int storeId, int groupId, int type);
        Task<DealCreateViewModel> Create(int storeId);
        Task<ItemModel> GetItemBasicDetails(int storeId, int itemId, int itemType);
        /// <summary>
        /// Returns nothing: the result reaches the caller through the StoreItem passed by ref,
        /// which the implementation may reassign. The caller supplies the display order and code,
        /// which GetMaxDisplayOrder and GetItemCode can provide.
        /// </summary>
        void InsertItemBasicDetails(int userId, int storeId, ref StoreItem item, ItemModel modelItem, int itemType, int displayOrder, string code, string image);
        Task<RequestResponse> Insert(int userId, int storeId, Deal Model);
        Task<Deal> Get(int storeId, int itemId);
        /// <summary>
        /// Unlike the methods around it, EditItem is synchronous and returns its view model
        /// directly.
        /// </summary>
        ItemEditViewModel EditItem(int storeId, int itemId, int itemType);
        Task<RequestResponse> UpdateItem(int userId, int storeId, int itemId, ItemInsertViewModel Model, int itemType);
        Task<RequestResponse> UpdateStatus(int storeId, int itemId);
        Task<RequestResponse> Delete(int storeId, int itemId);
        Task<List<ItemCollection>> GetItemsCollection(int storeId, int groupId, int itemType);
        Task<List<ItemCollection>> GetItemsCollectionListByGroup(int storeId, int groupId);
        Task<List<ItemCollection>> GetItemsCollectionByGroup(int storeId, int groupId);
        Task<List<ItemCollection>> GetSizeCollection(int storeId, int itemId);
        /// <summary>
        /// sizeId is nullable, so a price can be requested without naming a size.
        /// </summary>
        Task<decimal> GetAllDayPrice(int storeId, int itemId, int? sizeId);
    }
}
