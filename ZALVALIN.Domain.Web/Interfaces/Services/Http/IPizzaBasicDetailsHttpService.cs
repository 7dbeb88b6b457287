/*
 * Declares asynchronous pizza basic-detail calls for one store. They reuse the ItemViewModel,
 * ItemInsertViewModel, ItemCreateViewModel and ItemEditViewModel types. GetAll pages by search
 * text, page number and a nullable page size.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IPizzaBasicDetailsHttpService
{
    Task<RequestResponse<ItemViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<ItemInsertViewModel>> Get(string storeId, string id);
    Task<RequestResponse<ItemCreateViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, ItemInsertViewModel Model);
    Task<RequestResponse<ItemEditViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, ItemInsertViewModel Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
