/*
 * Declares station sync operations. The alias inside the namespace binds Station to the desktop
 * entity type.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    using Station = ZALVALIN.Domain.Common.Entities.Desktop.Station;

    public interface IStationService
    {
        Task<Station> GetBySyncId(string syncId);

        Task<int> GetIdOnSync(string printerSyncId, List<Station> listNew);

        Task<List<Station>> AddOnSync(List<Station> listItem);

        Task UpdateOnSync(Station item);
    }
}
