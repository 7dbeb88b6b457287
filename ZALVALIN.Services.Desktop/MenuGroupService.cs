/*
 * Reads menu groups for display and keeps the item-group table in step with sync data. GetAll
 * projects groups through the mapper resolved for MenuGroupMapper. During sync, AddOnSync numbers
 * new groups from the current maximum Id, UpdateOnSync copies changed fields onto the stored group
 * with the same SyncId, and RemoveOnSync deletes that stored group. GetIdOnSync turns a group
 * SyncId into a local Id for other sync code.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using AutoMapper;

namespace ZALVALIN.Services.Desktop
{
    public class MenuGroupService : IMenuGroupService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        /// <summary>
        /// Reassigned by GetAll on each call rather than set in the constructor.
        /// </summary>
        private IMapperService? mapperService;
        private readonly Func<MapperType, IMapperService> dtoMapperResolver;

        public MenuGroupService(IUnitOfWorkDesktop unitOfWork,
            Func<MapperType, IMapperService> dtoMapperResolver)
        {
            this.unitOfWork = unitOfWork;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        #region Mobile Region

        public Task<List<MenuGroup>> GetAll()
        {
            var specs = new MenuGroupSpecification();
            mapperService = this.dtoMapperResolver.Invoke(MapperType.MenuGroupMapper);
            return this.unitOfWork.itemGroupRepository.Find<MenuGroup>(mapperService.Map(), null, specs);
        }

        #endregion Mobile Region

        #region Common Region

        public Task<ItemGroup> GetBySyncId(string syncId)
        {
            var specPublished = new ItemGroupSpecification(syncId);
            return this.unitOfWork.itemGroupRepository.FirstOrDefault(specPublished);
        }

        /// <summary>
        /// Checks the store first, then listNew for groups numbered earlier in the same sync, and
        /// returns 0 if neither has the SyncId. listNew must not be null when the store lookup
        /// misses, since Where throws on a null source.
        /// </summary>
        public async Task<int> GetIdOnSync(string groupSyncId, List<ItemGroup> listNew)
        {
            ItemGroup? group = await GetBySyncId(groupSyncId);
            int groupId = 0;
            if (group != null)
            {
                groupId = group.Id;
            }
            else
            {
                group = listNew.Where(x => x.SyncId == groupSyncId).FirstOrDefault();
                if (group != null)
                {
                    groupId = group.Id;
                }
            }
            return groupId;
        }

        #endregion Common Region

        #region Data Sync

        /// <summary>
        /// listItem must not be null, because Count is read directly. The lambda increments the
        /// captured MaxId, so with a maximum of 3 the groups get 4, 5 and 6 in list order. The same
        /// list is returned with those Ids, or null when it is empty.
        /// </summary>
        public async Task<List<ItemGroup>?> AddOnSync(List<ItemGroup> listItem)
        {
            if (listItem.Count > 0)
            {
                int MaxId = await this.unitOfWork.itemGroupRepository.Max(x => x.Id) ?? 0;
                listItem.ForEach(x => { MaxId++; x.Id = MaxId; });
                await this.unitOfWork.itemGroupRepository.AddRange(listItem);
                return listItem;

            }
            return null;
        }

        public async Task UpdateOnSync(ItemGroup item)
        {
            if (item != null)
            {
                ItemGroup? existigItem = await GetBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.name != item.name)
                    {
                        existigItem.name = item.name;
                    }
                    if (existigItem.normalizedName != item.normalizedName)
                    {
                        existigItem.normalizedName = item.normalizedName;
                    }
                    if (existigItem.itemsBackground != item.itemsBackground)
                    {
                        existigItem.itemsBackground = item.itemsBackground;
                    }
                    if (existigItem.ImagePath != item.ImagePath)
                    {
                        existigItem.ImagePath = item.ImagePath;
                    }
                    if (existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }

                    // Update is called whenever a stored group matches, even when nothing changed.
                    this.unitOfWork.itemGroupRepository.Update(existigItem);
                }
            }
        }

        /// <summary>
        /// Deletes only the stored group whose SyncId matches, and ignores a group with no stored
        /// match.
        /// </summary>
        public async Task RemoveOnSync(ItemGroup item)
        {
            if (item != null)
            {
                ItemGroup? existigItem = await GetBySyncId(item.SyncId);
                if (existigItem != null)
                {
                    this.unitOfWork.itemGroupRepository.Remove(existigItem);
                }
            }
        }

        #endregion Data Sync
    }
}
