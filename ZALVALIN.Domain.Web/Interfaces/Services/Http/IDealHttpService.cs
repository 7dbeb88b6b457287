/*
 * Declares the asynchronous deal operations for a store. Each returns a RequestResponse: the
 * generic form when data comes back, and the plain form when only the outcome matters.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IDealHttpService
{
    /// <summary>
    /// pageSize is nullable, so a caller can leave it unset while still passing a page number and
    /// search text.
    /// </summary>
    Task<RequestResponse<DealViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<DealCreateViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(Deal model, string storeId);
    Task<RequestResponse<Deal>> Get(string storeId, string id);
    Task<RequestResponse<Deal>> Edit(string storeId, string id);
    Task<RequestResponse<List<ItemModifier>>> GetAllByItem(string storeId, string itemId);
    Task<RequestResponse> Update(Deal model, string storeId);
    Task<RequestResponse> Delete(string storeId, string id);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> IsChoiceExists(string storeId, string itemId, string choiceName, string modifierName,
        int choiceType,
        int minChoice, int maxChoice);
}
