/*
 * Declares the contract for reading menu groups and for adding, updating and removing item groups
 * during sync, each keyed by a string sync id.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IMenuGroupService
    {
        Task<List<MenuGroup>> GetAll();
        Task<ItemGroup> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string groupSyncId, List<ItemGroup> listNew);
        Task<List<ItemGroup>> AddOnSync(List<ItemGroup> listItem);
        Task UpdateOnSync(ItemGroup item);
        Task RemoveOnSync(ItemGroup item);
    }
}
