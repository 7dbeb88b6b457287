/*
 * Extends IItemBaseService, so an implementer must also supply that interface's members. It adds
 * pizza item create, read, update and delete, topping lookup by pizza size, and two desktop update
 * lists for sync.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaItemService : IItemBaseService
    {
        Task<PizzaViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);
        Task<PizzaItem> Get(int storeId, int id);
        Task<PizzaViewModel> Create(int storeId);
        /// <summary>
        /// Takes a pizzaId and a sizeId alongside the model, so both must be known before
        /// inserting.
        /// </summary>
        Task<RequestResponse> Insert(int storeId, int userId,int pizzaId,int sizeId, PizzaItem Model);
        Task<PizzaViewModel> Edit(int storeId, int id);
        Task<RequestResponse> Update(int storeId, int userId, int pizzaId,int pizzaSizeId, PizzaItem Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        /// <summary>
        /// Keyed by pizzaSizeId, not by the id that Get and UpdateStatus take.
        /// </summary>
        Task<RequestResponse> Delete(int storeId, int userId, int pizzaSizeId);
        Task<PizzaToppingsViewModel> GetToppings(int storeId, int pizzaSizeId, bool isShowInactiveGroup);
        Task<List<Pizza>> GetUpdates(int storeId);
        /// <summary>
        /// A second update list, of PizzaToppings, beside GetUpdates; a sync caller that wants both
        /// pizzas and their toppings calls each.
        /// </summary>
        Task<List<PizzaToppings>> GetToppingsDetailUpdates(int storeId);
    }
}
