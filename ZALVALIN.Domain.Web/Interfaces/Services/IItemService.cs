/*
 * Extends IItemBaseService with full item operations: paged listing, Create by itemType, Insert
 * and Update from an ItemInsertViewModel, Edit, status change, delete, and GetUpdates that returns
 * Desktop Item entries. It adds overloads of GetSize and GetAllDayPrice that take a
 * measurementType on top of the base versions.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IItemService : IItemBaseService
    {
        Task<ItemViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        /// <summary>
        /// This overload differs from the base GetSize only by the measurementType int; a call with
        /// two ints binds to the base version.
        /// </summary>
        Task<List<ItemCollection>> GetSize(int storeId, int itemId, int measurementType);

        Task<decimal> GetAllDayPrice(int storeId, int itemId, int measurementType, int? sizeId);

        Task<ItemCreateViewModel> Create(int storeId, int itemType);

        /// <summary>
        /// Insert and Update take userId before storeId, the reverse of UpdateStatus and Delete;
        /// all are ints, so swapped arguments compile silently.
        /// </summary>
        Task<RequestResponse> Insert(int userId, int storeId, ItemInsertViewModel Model);

        Task<int> GetMaxDisplayOrder(int storeId, int groupId, int type);

        /// <summary>
        /// This has the same signature as InsertBasicDetails in IItemCommonService; the two
        /// interfaces do not inherit from each other, so each implementer supplies its own.
        /// </summary>
        void InsertBasicDetails(int userId, int storeId, ref StoreItem item, ItemModel modelItem, int itemType, int displayOrder, string code, string image);

        Task<ItemInsertViewModel> Get(int storeId, int itemId);

        Task<ItemEditViewModel> Edit(int storeId, int itemId);

        Task<RequestResponse> Update(int userId, int storeId, int itemId, ItemInsertViewModel Model);

        Task<RequestResponse> UpdateStatus(int storeId, int userId, int itemId);

        Task<RequestResponse> Delete(int storeId, int userId, int itemId);

        Task<List<Item>> GetUpdates(int storeId);
    }
}
