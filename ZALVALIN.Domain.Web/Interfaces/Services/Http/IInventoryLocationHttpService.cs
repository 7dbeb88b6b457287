/*
 * Declares asynchronous list, get, insert, update, status and delete calls for InventoryLocation
 * within one store. Insert and Update take the model before storeId.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryLocationHttpService
{
    Task<RequestResponse<List<InventoryLocation>>> GetAll(string storeId);
    Task<RequestResponse<InventoryLocation>> Get(string storeId, string id);
    Task<RequestResponse> Insert(InventoryLocation model, string storeId);
    Task<RequestResponse> Update(InventoryLocation model, string storeId);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
