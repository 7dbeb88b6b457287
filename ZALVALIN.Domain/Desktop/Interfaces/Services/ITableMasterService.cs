/*
 * Applies synced table shape sides. AddOnSync and UpdateOnSync take untyped ISyncEntity records
 * plus the newly added tables. The two GetBySyncId overloads return different things: an entity,
 * or an int.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ITableMasterService
    {
        Task<DineInTableShapeSide> GetBySyncId(string shapeSideSyncId, string tableSyncId);
        Task<int> GetBySyncId(string shapeSideSyncId);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<DineInTable> listNewTable);
        Task UpdateOnSync(ISyncEntity item, List<DineInTable> listNewTable);
    }
}
