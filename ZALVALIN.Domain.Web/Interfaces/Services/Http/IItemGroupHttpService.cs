/*
 * Declares asynchronous item group calls scoped by storeId. These include an image update and a
 * check for pizza groups.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IItemGroupHttpService
{
    /// <summary>
    /// The image update is the only member here with an explicit endPoint argument. It returns a
    /// FileResult in RequestResponse.
    /// </summary>
    Task<RequestResponse<FileResult>> UpdateItemGroupImage(FileModel model, string storeId, string endPoint);
    Task<RequestResponse<StoreItemGroupViewModel>> GetAll(string storeId);
    Task<RequestResponse<StoreItemGroup>> Get(string storeId, string id);
    Task<RequestResponse> Insert(StoreItemGroup model, string storeId);
    Task<RequestResponse> Update(StoreItemGroup model, string storeId);
    Task<RequestResponse> Delete(string storeId, string id);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    /// <summary>
    /// The answer is a bool inside RequestResponse, so callers read both the status and the flag.
    /// </summary>
    Task<RequestResponse<bool>> HasAnyPizzaGroup(string storeId);
}
