/*
 * Declares topping sync operations: lookup by sync id and id resolution. The add and update calls
 * also take the lists of new items and topping details from the same sync.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IPizzaToppingsService
    {
        Task<PizzaToppings> GetBySyncId(string syncId);

        Task<int> GetIdOnSync(string syncId, List<PizzaToppings> listNew);

        Task<List<PizzaToppings>> AddOnSync(List<PizzaToppings> listItem, List<Item> listNewItem, List<ToppingsDetail> listNewToppingDetails);

        Task UpdateOnSync(PizzaToppings item, List<Item> listNewItem, List<ToppingsDetail> listNewToppingDetails);
    }
}
