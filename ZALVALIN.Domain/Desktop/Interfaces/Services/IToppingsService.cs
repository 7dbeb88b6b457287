/*
 * Applies synced toppings from ISyncEntity records. Both writes take a list of new topping groups,
 * so groups are applied before toppings.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IToppingsService
    {
        Task<Toppings> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string printerSyncId, List<Toppings> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<ToppingsGroup> listNewToppingsGroup);
        Task UpdateOnSync(ISyncEntity item, List<ToppingsGroup> listNewToppingsGroup);
    }
}
