/*
 * Reads and syncs dine-in table groups. GetAll projects stored groups into TableGroup models
 * through a mapper chosen by the injected resolver. The sync methods match rows by SyncId, give
 * new rows local ids counted on from the current maximum, and copy name, display order and active
 * flag onto existing rows. GetIdOnSync lets other services turn a group sync id into a local id,
 * falling back to groups just added in the same batch.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class TableGroupService : ITableGroupService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        /// <summary>
        /// Set on each GetAll call from the resolver rather than in the constructor, so it holds
        /// whichever mapper the last call fetched.
        /// </summary>
        private IMapperService mapperService;

        private readonly Func<MapperType, IMapperService> dtoMapperResolver;

        public TableGroupService(IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver)
        {
            this.unitOfWork = unitOfWork;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        public Task<List<TableGroup>> GetAll()
        {
            var spec = new TableGroupSpecification();
            mapperService = dtoMapperResolver(MapperType.TableGroupMapper);
            // The mapper's Map result is handed to Find to project rows matched by the
            // specification into TableGroup models.
            return unitOfWork.dineInTableGroupRepository.Find<TableGroup>(mapperService.Map(), null, spec);
        }
       
        /// <summary>
        /// we use this method when sync from online to local       
        /// </summary>
        /// <param name="syncId">synd id of table group</param>
        /// <returns>Table Group</returns>
        public Task<DineInTableGroup> GetBySyncId(string syncId)
        {
            var spec = new BaseSpecifcation<DineInTableGroup>(x => x.SyncId == syncId);
            return unitOfWork.dineInTableGroupRepository.FirstOrDefault(spec);
        }
        /// <summary>
        /// Pass sync id and get actual id
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<DineInTableGroup> listNew)
        {
            // Repository first, then listNew via List.Find; 0 means the sync id matched neither.
            DineInTableGroup item = await GetBySyncId(itemSyncId);
            int itemId = 0;
            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                item = listNew.Find(x => x.SyncId == itemSyncId);
                if (item != null)
                {
                    itemId = item.Id;
                }
            }
            return itemId;
        }       
        /// <summary>
        /// we use this method when sync from online to local       
        /// </summary>
        /// <param name="listItem">list of Table group</param>
        public async Task<List<DineInTableGroup>> AddOnSync(List<DineInTableGroup> listItem)
        {
            if (listItem.Count > 0)
            {
                // With a stored maximum Id of 12, a batch of two gets 13 and 14. With no rows, Max
                // yields null, GetValueOrDefault gives 0, and the batch starts at 1.
                int MaxId = (await unitOfWork.dineInTableGroupRepository.Max(x => x.Id, null)).GetValueOrDefault();
                listItem.ForEach(x =>
                {
                    MaxId += 1;
                    x.Id = MaxId;
                });
                await unitOfWork.dineInTableGroupRepository.AddRange(listItem);
                return listItem;
            }
            // An empty batch returns null.
            return null;
        }        
        /// <summary>
        /// we use this method when sync from online to local
        /// </summary>
        /// <param name="item">single table group</param>
        public async Task UpdateOnSync(DineInTableGroup item)
        {
            if (item != null)
            {
                var existigItem = await GetBySyncId(item.SyncId);
                // A group with no stored match is skipped silently. Otherwise the row is updated
                // field by field and passed to Update, with no save here.
                if (existigItem != null)
                {
                    if (existigItem.name != item.name)
                    {
                        existigItem.name = item.name;
                    }
                    
                    if (existigItem.displayOrder != item.displayOrder)
                    {
                        existigItem.displayOrder = item.displayOrder;
                    }

                    if (existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }

                    unitOfWork.dineInTableGroupRepository.Update(existigItem);
                }
            }
        }  
    }
}
