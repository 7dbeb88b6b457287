/*
 * Topping size management for a store: listing, lookup, writes that return a RequestResponse, a
 * list of sizes, and a store-scoped sync trio that returns desktop ToppingsSize rows.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaToppingsSizeService
    {
        Task<PizzaIngredientSizeViewModel> GetAll(int storeId);
        Task<PizzaIngredientSizeViewModel> Get(int storeId, int id);
        Task<RequestResponse> Insert(int storeId, int userId, PizzaIngredientSize Model);
        Task<RequestResponse> Update(int storeId, int userId, PizzaIngredientSize Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        Task<RequestResponse> Delete(int storeId, int userId, int id);
        /// <summary>
        /// Returns PizzaIngredientSize models, not ItemCollection entries as the topping group
        /// collection call does.
        /// </summary>
        Task<List<PizzaIngredientSize>> GetPizzaToppingsSizeCollection(int storeId);

        /// <summary>
        /// The desktop type is spelled out in full, since that namespace is not imported here.
        /// </summary>
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.ToppingsSize>> GetUpdates(int storeId);

        ValueTask FinalizeSync(int storeId);
        Task<RequestResponse> ResetSync(int storeId);
    }
}
