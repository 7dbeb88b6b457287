/*
 * Declares asynchronous price-schedule calls for one store. GetAll and Create both return a
 * PriceSchedulerViewModel.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IItemPriceSchedulerHttpService
{
    Task<RequestResponse<PriceSchedulerViewModel>> GetAll(string storeId, string searchText, int pageNo,
        int? pageSize);
    Task<RequestResponse<PriceSchedulerViewModel>> Create(string storeId);
    /// <summary>
    /// Insert takes a list of PriceSchedule entries. Get, Delete and UpdateStatus are keyed by
    /// itemId.
    /// </summary>
    Task<RequestResponse> Insert(List<PriceSchedule> model, string storeId);
    Task<RequestResponse<PriceSchedule>> Get(string storeId, string itemId);
    Task<RequestResponse> Delete(string storeId, string itemId);
    Task<RequestResponse> UpdateStatus(string storeId, string itemId);
}
