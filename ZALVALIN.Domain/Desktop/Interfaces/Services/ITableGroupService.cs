/*
 * Reads table groups for display and applies cloud sync to DineInTableGroup records. GetIdOnSync
 * maps a sync id to an int id, given a list of the type AddOnSync returns.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ITableGroupService
    {
        Task<List<TableGroup>> GetAll();
        Task<DineInTableGroup> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string itemSyncId, List<DineInTableGroup> listNew);
        Task<List<DineInTableGroup>> AddOnSync(List<DineInTableGroup> listItem);
        Task UpdateOnSync(DineInTableGroup item);
    }
}
