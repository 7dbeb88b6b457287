/*
 * Store-scoped asynchronous getters that each return a list of desktop pizza entities: sizes,
 * topping groups, topping sizes, toppings, topping details, pizzas and pizza-topping links.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IPizzaSyncDataService
    {
        Task<List<PizzaSize>> GetPizzaSizes(int storeId);
        Task<List<ToppingsGroup>> GetToppingsGroup(int storeId);
        Task<List<ToppingsSize>> GetToppingsSize(int storeId);
        Task<List<Toppings>> GetToppings(int storeId);
        Task<List<ToppingsDetail>> GetToppingsDetail(int storeId);
        Task<List<Pizza>> GetPizza(int storeId);
        /// <summary>
        /// As with the others, the call order is left to the caller; nothing here makes one getter
        /// depend on another.
        /// </summary>
        Task<List<PizzaToppings>> GetPizzaToppings(int storeId);
    }
}
