/*
 * Declares asynchronous pizza calls for one store. Get, Insert and Update work with PizzaItem,
 * while GetAll, Create and Edit return a PizzaViewModel.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IPizzaHttpService
{
    Task<RequestResponse<PizzaViewModel>> GetAll(string storeId, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<PizzaItem>> Get(string storeId, string id);
    Task<RequestResponse<PizzaViewModel>> Create(string storeId);
    Task<RequestResponse> Insert(string storeId, PizzaItem Model);
    Task<RequestResponse<PizzaViewModel>> Edit(string storeId, string id);
    Task<RequestResponse> Update(string storeId, PizzaItem Model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
    /// <summary>
    /// GetToppings is keyed by a pizza size id string and returns a PizzaToppingsViewModel.
    /// </summary>
    Task<RequestResponse<PizzaToppingsViewModel>> GetToppings(string storeId, string pizzaSizeId);
}
