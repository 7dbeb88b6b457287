/*
 * Applies synced topping sizes from ISyncEntity records. Both writes take a pizza size list, so
 * pizza sizes are applied before topping sizes.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IToppingsSizeService
    {
        Task<ToppingsSize> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string printerSyncId, List<ToppingsSize> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<PizzaSize> listNewPizzaSize);
        Task UpdateOnSync(ISyncEntity item, List<PizzaSize> listPizzaSize);
    }
}
