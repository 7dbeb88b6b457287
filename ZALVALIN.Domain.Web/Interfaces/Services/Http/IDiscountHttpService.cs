/*
 * Declares asynchronous discount calls for one store. GetAll pages by search text, page number and
 * a nullable page size. Create and Edit both return a DiscountViewModel, while Get returns the
 * Discount itself. Insert and Update take storeId before the model.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IDiscountHttpService
{
    Task<RequestResponse<DiscountViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<Discount>> Get(string storeId, string id);
    Task<RequestResponse<DiscountViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, Discount Model);
    Task<RequestResponse<DiscountViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, Discount Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
