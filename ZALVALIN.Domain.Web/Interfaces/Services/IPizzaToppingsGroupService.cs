/*
 * Topping group management for a store. Writes return a RequestResponse, there is an
 * ItemCollection list of groups, and a sync trio whose GetUpdates returns desktop ToppingsGroup
 * rows.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaToppingsGroupService
    {
        Task<PizzaIngredientGroupViewModel> GetAll(int storeId);
        /// <summary>
        /// Returns the same view model type as GetAll, so single and list lookups share one shape.
        /// </summary>
        Task<PizzaIngredientGroupViewModel> Get(int storeId, int id);
        Task<RequestResponse> Insert(int storeId, int userId, PizzaIngredientGroup Model);
        /// <summary>
        /// The id is passed apart from the Model, as in IPizzaSizeService.Update.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, int id, PizzaIngredientGroup Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        Task<RequestResponse> Delete(int storeId, int userId, int id);
        Task<List<ItemCollection>> GetPizzaToppingsGroupCollection(int storeId);
        Task<List<ToppingsGroup>> GetUpdates(int storeId);
        /// <summary>
        /// Store-scoped, like the pizza size sync pair. The ValueTask should be awaited once.
        /// </summary>
        ValueTask FinalizeSync(int storeId);
        Task<RequestResponse> ResetSync(int storeId);
    }
}
