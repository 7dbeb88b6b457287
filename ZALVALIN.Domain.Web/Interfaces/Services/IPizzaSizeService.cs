/*
 * Pizza size management for a store: listing and lookup, three ItemCollection lists, writes that
 * return a RequestResponse, and a store-scoped sync trio.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaSizeService
    {
        Task<PizzaSizeViewModel> GetAll(int storeId);
        Task<PizzaSizeEditViewModel> Get(int storeId, int id);
        Task<List<ItemCollection>> GetPizzaSizeCollection(int storeId);
        Task<List<ItemCollection>> GetPizzaNameCollection(int storeId);
        Task<List<ItemCollection>> GetPizzaSizeList(int storeId);
        Task<RequestResponse> Insert(int storeId, int userId, PizzaSize Model);
        Task<RequestResponse> Update(int storeId, int userId, int id, PizzaSize Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        Task<RequestResponse> Delete(int storeId, int userId, int id);
        /// <summary>
        /// The only synchronous member, and it takes no storeId.
        /// </summary>
        List<ItemCollection> GetPizzaCrustAreas();
        /// <summary>
        /// Qualified with the desktop namespace, which is not imported here, so this PizzaSize is a
        /// different type from the unqualified PizzaSize taken by Insert and Update.
        /// </summary>
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.PizzaSize>> GetUpdates(int storeId);
        /// <summary>
        /// This FinalizeSync and ResetSync take a storeId, unlike the parameterless pair on the
        /// station and item tax services.
        /// </summary>
        ValueTask FinalizeSync(int storeId);
        Task<RequestResponse> ResetSync(int storeId);
    }
}
