/*
 * Topping management for a store: a filtered and paged listing, Create and Edit view models,
 * writes that return a RequestResponse, and sync calls that return two desktop lists.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaToppingsService
    {
        /// <summary>
        /// pageSize and pizzaSizeId are nullable, so either can be left out, and the bool flag is
        /// passed along with the search text and page number.
        /// </summary>
        Task<PizzaIngredientGroupOptionViewModel> GetAll(int storeId, bool isShowInActiveGroup, string searchText, int pageNo, int? pageSize, int? pizzaSizeId);
        Task<PizzaIngredientGroupOption> Get(int storeId, int id);
        Task<PizzaIngredientGroupOptionViewModel> Create(int storeId);
        Task<RequestResponse> Insert(int storeId, int userId, PizzaIngredientGroupOption Model);
        Task<PizzaIngredientGroupOptionViewModel> Edit(int storeId, int id);
        /// <summary>
        /// Update takes no separate id, unlike the topping group Update, so the target must come
        /// from the Model.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, PizzaIngredientGroupOption Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        Task<RequestResponse> Delete(int storeId, int userId, int id);
        ValueTask FinalizeSync(int storeId);
        Task<RequestResponse> ResetSync(int storeId);

        /// <summary>
        /// Sync yields two separate lists, Toppings here and ToppingsDetail below, so a caller
        /// needs both calls to get the full topping data.
        /// </summary>
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.Toppings>> GetUpdates(int storeId);
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsDetail>> GetToppingsDetailUpdates(int storeId);
    }
}
