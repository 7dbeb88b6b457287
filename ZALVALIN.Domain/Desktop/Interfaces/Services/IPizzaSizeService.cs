/*
 * Declares pizza size sync operations: lookup by sync id, id resolution against newly added
 * records, batch add and single update.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IPizzaSizeService
    {
        Task<PizzaSize> GetBySyncId(string syncId);

        Task<int> GetIdOnSync(string printerSyncId, List<PizzaSize> listNew);

        Task<List<PizzaSize>> AddOnSync(List<PizzaSize> listRecord);

        Task UpdateOnSync(PizzaSize record);
    }
}
