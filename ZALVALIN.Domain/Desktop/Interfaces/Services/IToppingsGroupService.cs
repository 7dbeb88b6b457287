/*
 * Applies synced topping groups, typed as ToppingsGroup throughout. AddOnSync returns the added
 * groups, the list that toppings sync takes.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IToppingsGroupService
    {
        Task<ToppingsGroup> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string printerSyncId, List<ToppingsGroup> listNew);
        Task<List<ToppingsGroup>> AddOnSync(List<ToppingsGroup> listRecord);
        Task UpdateOnSync(ToppingsGroup record);
    }
}
