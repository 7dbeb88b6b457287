/*
 * Declares the inventory item contract: a paged list, Create and Edit that return view models, and
 * Insert and Update that take the linked group, vendor, location and measurement ids as separate
 * ints. Lookups return ItemCollection lists by group, by item measurement, or for the whole store.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IInventoryItemService
    {
        Task<InventoryItemViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<InventoryItem> Get(int storeId, int id);

        Task<InventoryItemViewModel> Create(int storeId);

        /// <summary>
        /// Argument order matters: Insert puts userId before the four link ids, while Update adds
        /// the item id after measurementId. All of these are ints, so arguments passed in the wrong
        /// order still compile.
        /// </summary>
        Task<RequestResponse> Insert(int storeId, int userId, int groupId, int vendorId, int locationId, int measurementId, InventoryItem Model);

        Task<InventoryItemViewModel> Edit(int storeId, int id);

        Task<RequestResponse> Update(int storeId, int userId, int groupId, int vendorId, int locationId, int measurementId, int id, InventoryItem Model);

        Task<RequestResponse> UpdateStatus(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int id);

        Task<List<ItemCollection>> ByGroup(int storeId, int groupId);

        Task<List<ItemCollection>> AllMeasurement(int storeId, int itemId);

        Task<List<ItemCollection>> GetCollection(int storeId);
    }
}
