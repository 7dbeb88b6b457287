/*
 * Declares asynchronous create, read, update, status and delete calls for DealItemGroup within one
 * store. Insert and Update take the model first and storeId second. The id-based calls take
 * storeId first.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IDealItemGroupHttpService
{
    Task<RequestResponse<List<DealItemGroup>>> GetAll(string storeId);
    Task<RequestResponse<DealItemGroup>> Get(string storeId, string id);
    Task<RequestResponse> Insert(DealItemGroup model, string storeId);
    Task<RequestResponse> Update(DealItemGroup model, string storeId);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
