/*
 * Serves the dine-in table layout and keeps local table rows in step with synced data. The two
 * query methods build the same SQL, which joins groups, tables and shapes to each table's latest
 * order with OrderStatus below 4 and that order's staff member; they differ only in an extra group
 * filter. The sync methods resolve records by SyncId, first in the local repository and then in a
 * list of records added in the same pass, and rely on the table group service to map a group
 * SyncId to a local group Id. Add and Update are queued on the unit of work's repository, and
 * nothing here calls Complete.
 */
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class TableService : ITableService
    {
        readonly ILocalDatabaseService DBService;
        readonly IUnitOfWorkDesktop unitOfWork;
        private readonly Func<MapperType, Domain.Common.Interfaces.Services.IMapperService> dtoMapperResolver;
        private readonly ITableGroupService tableGroupService;

        /// <summary>
        /// Shared buffer for the SQL text; each query method clears it before appending so text
        /// from an earlier call is not carried into the next query.
        /// </summary>
        StringBuilder query = new StringBuilder();

        public TableService(ILocalDatabaseService DBService, IUnitOfWorkDesktop unitOfWork
            , Func<MapperType, Domain.Common.Interfaces.Services.IMapperService> dtoMapperResolver
            , ITableGroupService tableGroupService)
        {
            this.DBService = DBService;
            this.unitOfWork = unitOfWork;
            this.dtoMapperResolver = dtoMapperResolver;
            this.tableGroupService = tableGroupService;
        }

        public async Task<List<Table>> GetAllTables()
        {
            query.Clear();
            // IsSelected is returned as the constant 0, so every table comes back unselected.
            query.Append("SELECT T.Id,T.SyncId,T.Name,0 AS IsSelected, T.seats,T.displayOrder");
            query.Append(", G.Id AS groupId,G.SyncId AS groupSyncId,G.Name AS groupName");
            query.Append(", S.Id AS shapeId,S.Name AS shape");
            // In SQLite, || with NULL gives NULL, so StaffName is null when a table has no
            // matching order or that order has no staff row.
            query.Append(", ST.FirstName || ' ' || ST.LastName AS StaffName");

            query.Append(" FROM DineInTableGroup AS G");
            query.Append(" INNER JOIN DineInTable AS T ON G.Id = T.GroupId");
            query.Append(" INNER JOIN Shape AS S ON S.Id = T.ShapeId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" (");
            // For each table name, keeps only the highest order Id among orders whose OrderStatus
            // is below the bound parameter; a table with two such orders, Ids 7 and 12, links to
            // order 12.
            query.Append("    Select MAX(Id) AS OrderId, TableNo from[Order] WHERE OrderStatus < ?  GROUP BY TableNo");
            query.Append(" ) AS O");
            query.Append("");
            query.Append(" ON");
            // Orders are tied to tables by name, not by Id, so an order only shows against a table
            // whose current Name equals its TableNo.
            query.Append(" T.Name = O.TableNo");
            query.Append(" Left Outer JOIN");
            query.Append(" [Order] AS OD");
            query.Append(" On O.OrderId = OD.Id");
            query.Append(" LEFT Outer JOIN");
            query.Append(" StaffAccesses AS ST");
            query.Append(" ON");
            query.Append(" ST.Id = OD.StaffAccessId");
            // Only active tables inside active groups are listed; an inactive group hides all of
            // its tables.
            query.Append(" WHERE T.IsActive=1 AND G.isActive=1");
            query.Append(" ORDER BY G.displayOrder ASC, T.displayOrder ASC");

            // The single positional argument 4 binds to the one ? in the order subquery.
            return await DBService.database.QueryAsync<Table>(query.ToString(), 4);
        }

        public async Task<List<Table>> GetTableByGroup(int groupId)
        {
            query.Clear();
            query.Append("SELECT T.Id,T.SyncId,T.Name,0 AS IsSelected, T.seats,T.displayOrder");
            query.Append(", G.Id AS groupId,G.SyncId AS groupSyncId,G.Name AS groupName");
            query.Append(", S.Id AS shapeId,S.Name AS shape");
            query.Append(", ST.FirstName || ' ' || ST.LastName AS StaffName");

            query.Append(" FROM DineInTableGroup AS G");
            query.Append(" INNER JOIN DineInTable AS T ON G.Id = T.GroupId");
            query.Append(" INNER JOIN Shape AS S ON S.Id = T.ShapeId");
            query.Append(" LEFT OUTER JOIN");
            query.Append(" (");
            query.Append("    Select MAX(Id) AS OrderId, TableNo from[Order] WHERE OrderStatus < ?  GROUP BY TableNo");
            query.Append(" ) AS O");
            query.Append("");
            query.Append(" ON");
            query.Append(" T.Name = O.TableNo");
            query.Append(" Left Outer JOIN");
            query.Append(" [Order] AS OD");
            query.Append(" On O.OrderId = OD.Id");
            query.Append(" LEFT Outer JOIN");
            query.Append(" StaffAccesses AS ST");
            query.Append(" ON");
            query.Append(" ST.Id = OD.StaffAccessId");
            // Positional parameters bind in text order: the subquery's ? comes first and the group
            // filter second, which is why 4 precedes groupId in the call below.
            query.Append(" WHERE G.Id=? AND T.IsActive=1 AND G.isActive=1");
            query.Append(" ORDER BY G.displayOrder ASC, T.displayOrder ASC");

            return await DBService.database.QueryAsync<Table>(query.ToString(), 4, groupId);
        }

        public Task<DineInTable> GetBySyncId(string syncId)
        {
            Domain.Common.Interfaces.ISpecification<DineInTable> Specification = new Domain.Common.BaseSpecifcation<DineInTable>(x => x.SyncId == syncId);
            return unitOfWork.dineInTableRepository.FirstOrDefault(Specification);
        }

        /// <summary>
        /// Maps a remote SyncId to a local table Id, checking stored tables first and then the
        /// tables added earlier in the same sync batch; returns 0 when neither holds the SyncId.
        /// </summary>
        public async Task<int> GetIdOnSync(string itemSyncId, List<DineInTable> listNew)
        {
            DineInTable item = await GetBySyncId(itemSyncId);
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

        /// <summary>
        /// Inserts synced tables with fresh local Ids and local group Ids. Returns null for a null
        /// or empty input, otherwise only the records that were kept.
        /// </summary>
        public async Task<List<Domain.Common.Entities.ISyncEntity>> AddOnSync(List<Domain.Common.Entities.ISyncEntity> listItem, List<DineInTableGroup> listNewGroup)
        {
            if (listItem != null && listItem.Count > 0)
            {
                // Cast throws InvalidCastException if any element is not a DineInTable.
                var listRecord = listItem.Cast<DineInTable>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Max is null on an empty table, so GetValueOrDefault gives 0 and numbering
                    // starts at 1.
                    var MaxId = (await unitOfWork.dineInTableRepository.Max(x => x.Id)).GetValueOrDefault();
                    for (var ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        // Ids are handed out consecutively above the current maximum: with a
                        // maximum of 10, three records get 11, 12 and 13.
                        MaxId = MaxId + 1;
                        listRecord[ctr].Id = MaxId;

                        // The group is resolved against stored groups and the groups added in this
                        // sync pass; 0 means it was not found.
                        listRecord[ctr].groupId = await tableGroupService.GetIdOnSync(listRecord[ctr].groupSyncId, listNewGroup);
                    }

                    // Records whose group could not be resolved are dropped after their Ids were
                    // assigned, so if the second of 11, 12 and 13 is dropped, the stored Ids are
                    // 11 and 13.
                    listRecord = listRecord.Where(x => x.groupId > 0).ToList();
                    if (listRecord != null && listRecord.Count > 0)
                    {
                        await unitOfWork.dineInTableRepository.AddRange(listRecord);
                    }
                }
                return listRecord.Cast<Domain.Common.Entities.ISyncEntity>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Copies synced values onto the stored table with the same SyncId; a SyncId with no local
        /// match is ignored.
        /// </summary>
        public async Task UpdateOnSync(Domain.Common.Entities.ISyncEntity item, List<DineInTableGroup> listNewGroup)
        {
            if (item != null)
            {
                DineInTable record = (DineInTable)item;
                if (record != null)
                {
                    DineInTable existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // The group Id is looked up again only when the group SyncId differs; if
                        // the new group cannot be resolved, groupId is set to 0.
                        if (existigItem.groupSyncId != record.groupSyncId)
                        {
                            existigItem.groupId = await tableGroupService.GetIdOnSync(record.groupSyncId, listNewGroup);
                            existigItem.groupSyncId = record.groupSyncId;
                        }
                        if (existigItem.name != record.name)
                        {
                            existigItem.name = record.name;
                        }
                        if (existigItem.description != record.description)
                        {
                            existigItem.description = record.description;
                        }
                        if (existigItem.seats != record.seats)
                        {
                            existigItem.seats = record.seats;
                        }
                        if (existigItem.shapeId != record.shapeId)
                        {
                            existigItem.shapeId = record.shapeId;
                        }
                        if (existigItem.displayOrder != record.displayOrder)
                        {
                            existigItem.displayOrder = record.displayOrder;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }
                        // Update is queued even when no field changed.
                        unitOfWork.dineInTableRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
