/*
 * Declares asynchronous list, get, insert, update, status and delete calls for InventoryVendor
 * within one store. Model-taking methods put the model before storeId.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryVendorHttpService
{
    Task<RequestResponse<List<InventoryVendor>>> GetAll(string storeId);
    Task<RequestResponse<InventoryVendor>> Get(string storeId, string id);
    Task<RequestResponse> Insert(InventoryVendor model, string storeId);
    Task<RequestResponse> Update(InventoryVendor model, string storeId);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
