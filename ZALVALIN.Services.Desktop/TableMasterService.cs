/*
 * Syncs the mapping between dine-in tables and shape sides, where each row also carries a seat
 * count. Incoming rows arrive as ISyncEntity and are cast to DineInTableShapeSide. New ones get
 * ids counted on from the stored maximum and have their shape side and table ids resolved from
 * sync ids; rows where either stays 0 are not stored. Updates locate a row by its shape side and
 * table sync ids and copy table, seats and active flag.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.Interfaces;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace ZALVALIN.Services.Desktop
{
    public class TableMasterService : ITableMasterService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        private readonly ITableService tableService;

        public TableMasterService(IUnitOfWorkDesktop unitOfWork, ITableService tableService)
        {
            this.unitOfWork = unitOfWork;
            this.tableService = tableService;
        }

        
        public Task<DineInTableShapeSide> GetBySyncId(string shapeSideSyncId, string tableSyncId)
        {
            var spec = new BaseSpecifcation<DineInTableShapeSide>(x => x.shapeSideSyncId == shapeSideSyncId && x.tableSyncId == tableSyncId);
            return unitOfWork.dineInTableTableShapeSideMappingRepository.FirstOrDefault(spec);
        }
      
        /// <summary>
        /// Unlike the other GetBySyncId, this returns the local id of the ShapeSide with that sync
        /// id, or 0 when there is none. Shape sides are looked up only in the repository, with no
        /// list of new items.
        /// </summary>
        public async Task<int> GetBySyncId(string shapeSideSyncId)
        {
            var spec = new BaseSpecifcation<ShapeSide>(x => x.SyncId == shapeSideSyncId);
            var item=await unitOfWork.dineInTableShapeSideMappingRepository.FirstOrDefault(spec);
            return item != null ? item.Id : 0;
        }
      
        public async Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<DineInTable> listNewTable)
        {
            if (listItem != null && listItem.Count > 0)
            {
                // Cast throws InvalidCastException if any item is not a DineInTableShapeSide.
                List<DineInTableShapeSide> listRecord = listItem.Cast<DineInTableShapeSide>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // With a stored maximum of 4, three rows get 5, 6 and 7 before filtering, so
                    // ids of dropped rows are never stored.
                    int MaxId = (await unitOfWork.dineInTableTableShapeSideMappingRepository.Max(x => x.Id, null)).GetValueOrDefault();
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId += 1;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].shapeSideId = await GetBySyncId(listRecord[ctr].shapeSideSyncId);
                        listRecord[ctr].tableId = await tableService.GetIdOnSync(listRecord[ctr].tableSyncId, listNewTable);
                    }
                    // Both resolved ids must be positive. The returned list holds only the rows
                    // that passed, cast back to ISyncEntity.
                    listRecord = listRecord.Where(x => x.shapeSideId > 0 && x.tableId > 0).ToList();
                    if (listRecord != null && listRecord.Count > 0)
                    {
                        await unitOfWork.dineInTableTableShapeSideMappingRepository.AddRange(listRecord);
                    }
                }
                return listRecord.Cast<ISyncEntity>().ToList();
            }
            // Null or empty input returns null.
            return null;
        }
       
        public async Task UpdateOnSync(ISyncEntity item, List<DineInTable> listNewTable)
        {
            if (item != null)
            {
                var record =(DineInTableShapeSide)item;
                if (record != null)
                {
                    var existigItem = await GetBySyncId(record.shapeSideSyncId, record.tableSyncId);
                    if (existigItem != null)
                    {
                        if (existigItem.tableSyncId != record.tableSyncId)
                        {
                            existigItem.tableId = await tableService.GetIdOnSync(record.tableSyncId, listNewTable);
                            existigItem.tableSyncId = record.tableSyncId;
                        }
                        // Seats and IsActive are copied when they differ, and the row is passed to
                        // Update whenever one is found.
                        if (existigItem.seats != record.seats)
                        {
                            existigItem.seats = record.seats;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        unitOfWork.dineInTableTableShapeSideMappingRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
