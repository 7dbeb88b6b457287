/*
 * Declares asynchronous list, get, insert, update, status and delete calls for InventoryGroup in
 * one store. Model-taking methods put the model before storeId.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryGroupHttpService
{
    Task<RequestResponse<List<InventoryGroup>>> GetAll(string storeId);
    Task<RequestResponse<InventoryGroup>> Get(string storeId, string id);
    Task<RequestResponse> Insert(InventoryGroup model, string storeId);
    Task<RequestResponse> Update(InventoryGroup model, string storeId);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
