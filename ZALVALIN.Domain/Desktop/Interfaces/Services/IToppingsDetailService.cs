/*
 * Applies synced topping details from ISyncEntity records. Both writes take lists of new toppings,
 * topping sizes and pizza sizes, so those are synced first. GetIdOnSync maps a sync id to an int
 * id.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IToppingsDetailService
    {
        Task<ToppingsDetail> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string printerSyncId, List<ToppingsDetail> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<Toppings> listNewToppings, List<ToppingsSize> listNewToppingsSize, List<PizzaSize> listNewPizzaSize);
        Task UpdateOnSync(ISyncEntity item, List<Toppings> listNewToppings, List<ToppingsSize> listNewToppingsSize, List<PizzaSize> listNewPizzaSize);
    }
}
