/*
 * Declares asynchronous inventory item calls scoped by storeId. GetAll pages with search text,
 * page number and a nullable page size. Create and Edit return a view model, while Get returns the
 * InventoryItem.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryItemHttpService
{
    Task<RequestResponse<InventoryItemViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<InventoryItem>> Get(string storeId, string id);
    Task<RequestResponse<InventoryItemViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, InventoryItem Model);
    Task<RequestResponse<InventoryItemViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, InventoryItem Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
    /// <summary>
    /// Both lookups return ItemCollection lists. This one is keyed by a group id string and the
    /// next by an item id string.
    /// </summary>
    Task<RequestResponse<List<ItemCollection>>> GetAllByGroup(string storeId, string groupId);
    Task<RequestResponse<List<ItemCollection>>> GetAllMeasurementByItem(string storeId, string itemId);
}
