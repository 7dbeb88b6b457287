/*
 * Reads tables for display, either all of them or by group id, and applies synced dine-in tables.
 * The sync writes take ISyncEntity records plus the new table groups. GetIdOnSync maps a sync id
 * to an int id, given a list of new tables.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ITableService
    {
        Task<List<Table>> GetAllTables();
        Task<List<Table>> GetTableByGroup(int groupId);
        Task<DineInTable> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string itemSyncId, List<DineInTable> listNew);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<DineInTableGroup> listNewGroup);
        Task UpdateOnSync(ISyncEntity item, List<DineInTableGroup> listNewGroup);
    }
}
