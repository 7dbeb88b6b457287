/*
 * Syncs table features, and the links between features and dine-in tables, keyed by sync ids. New
 * rows get local ids counted on from the stored maximum. Links then have their feature and table
 * ids resolved from sync ids, first in the repository and then in the lists of items just added.
 * Updates copy changed fields onto the stored row found by sync id. Features and tables should be
 * added before their links so those lookups can resolve.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.Interfaces;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace ZALVALIN.Services.Desktop
{
    public class TableFeatureService : ITableFeatureService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        private readonly ITableService tableService;

        public TableFeatureService(IUnitOfWorkDesktop unitOfWork, ITableService tableService)
        {
            this.unitOfWork = unitOfWork;
            this.tableService = tableService;
        }
       
        /// <summary>
        /// Returns the first feature with a matching SyncId, or null, which GetIdOnSync and
        /// UpdateOnSync check for.
        /// </summary>
        public Task<Feature> GetBySyncId(string syncId)
        {
            var spec = new BaseSpecifcation<Feature>(x => x.SyncId == syncId);
            return unitOfWork.dineInTableFeatureRepository.FirstOrDefault(spec);
        }
       
        /// <summary>
        /// Links are found by the pair of feature and table sync ids, so one feature can link to
        /// many tables.
        /// </summary>
        public Task<DineInTableFeature> GetBySyncId(string syncId, string tableSyncId)
        {
            var spec = new BaseSpecifcation<DineInTableFeature>(x => x.featureSyncId == syncId && x.tableSyncId == tableSyncId);
            return unitOfWork.dineInTableFeatureMappingRepository.FirstOrDefault(spec);
        }
       
        /// <summary>
        /// Resolves a sync id to a local id from the repository, then from listNew, which covers
        /// features of the current batch. A result of 0 means unresolved, and link rows with 0 are
        /// dropped.
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<Feature> listNew)
        {
            Feature item = await GetBySyncId(itemSyncId);
            int itemId = 0;
            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                item = listNew.Where(x => x.SyncId == itemSyncId).FirstOrDefault();
                if (item != null)
                {
                    itemId = item.Id;
                }
            }

            return itemId;
        }
        
        public async Task<List<Feature>> AddOnSync(List<Feature> listItem)
        {
            if (listItem.Count > 0)
            {
                // Ids continue from the highest stored Id: a maximum of 7 gives a batch of three
                // the ids 8, 9 and 10. They are written into the passed objects, so the returned
                // list can serve as listNew.
                int MaxId = (await unitOfWork.dineInTableFeatureRepository.Max(x => x.Id, null)).GetValueOrDefault();
                listItem.ForEach(x =>
                {
                    MaxId += 1;
                    x.Id = MaxId;
                });

                await unitOfWork.dineInTableFeatureRepository.AddRange(listItem);

                return listItem;
            }
            return null;
        }
       
        public async Task UpdateOnSync(Feature item)
        {
            if (item != null)
            {
                // Features with no stored match are ignored. A matched row is changed in place and
                // handed to Update, with no save here.
                var existigItem =await GetBySyncId(item.SyncId);
                if (existigItem!= null)
                {
                    if ( existigItem.name != item.name)
                    {
                        existigItem.name = item.name;
                    }
                    
                    if (existigItem.displayOrder != item.displayOrder)
                    {
                        existigItem.displayOrder = item.displayOrder;
                    }

                    if (existigItem.IsActive  != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }

                    unitOfWork.dineInTableFeatureRepository.Update(existigItem);
                }
            }
        }      

        public async Task<List<DineInTableFeature>> AddOnSync(List<DineInTableFeature> listItem,List<DineInTable> listNewTable,List<Feature> listNewFeature)
        {
            if (listItem.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    // Each link takes the next Id before its references are resolved, so dropped
                    // rows leave gaps: with a maximum of 5 and three rows where the second lacks a
                    // feature, ids 6 and 8 are stored.
                    int MaxId = (await unitOfWork.dineInTableFeatureMappingRepository.Max(x => x.Id, null)).GetValueOrDefault();
                    for (int ctr = 0; ctr < listItem.Count; ctr++)
                    {
                        MaxId += 1;                        
                        listItem[ctr].Id = MaxId;
                        listItem[ctr].featureId =  await GetIdOnSync(listItem[ctr].featureSyncId, listNewFeature);
                        listItem[ctr].tableId =  await tableService.GetIdOnSync(listItem[ctr].tableSyncId, listNewTable);
                    }
                    listItem = listItem.Where(x => x.featureId > 0 && x.tableId > 0).ToList();
                    if (listItem != null&& listItem.Count > 0)
                    {
                        await unitOfWork.dineInTableFeatureMappingRepository.AddRange(listItem);
                    }
                }
                return listItem;
            }
            return null;
        }
       
        public async  Task UpdateOnSync(DineInTableFeature item,List<DineInTable> listNewTable, List<Feature> listNewFeature)
        {
            if (item != null)
            {
                var existigItem =await GetBySyncId(item.featureSyncId,item.tableSyncId);
                if (existigItem != null)
                {
                    // Only IsActive is synced for a link; its two sync ids are its identity.
                    if (existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }

                    unitOfWork.dineInTableFeatureMappingRepository.Update(existigItem);
                }
            }
        }
    }
}
