/*
 * Declares asynchronous purchase-order calls for one store. Get returns the InventoryPurchaseOrder
 * itself, while Create and Edit return the view model. Insert and Update take storeId before the
 * model.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryPurchaseOrderHttpService
{
    /// <summary>
    /// pageSize is nullable, so a caller may leave it out. Search text and page number are always
    /// passed.
    /// </summary>
    Task<RequestResponse<InventoryPurchaseOrderViewModel>> GetAll(string storeId, string searchText, int pageNo,
        int? pageSize);
    Task<RequestResponse<InventoryPurchaseOrder>> Get(string storeId, string id);
    Task<RequestResponse<InventoryPurchaseOrderViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, InventoryPurchaseOrder Model);
    Task<RequestResponse<InventoryPurchaseOrderViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, InventoryPurchaseOrder Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
