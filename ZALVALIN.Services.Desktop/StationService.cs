/*
 * Looks up, inserts and updates Station records during a sync, matched by each record's SyncId
 * rather than its local Id. AddOnSync gives new stations local Ids above the current maximum and
 * returns the list. That list can be passed to GetIdOnSync, so stations added in the same sync
 * resolve to their new Ids. None of these methods call Complete on the unit of work, which
 * StoreService calls after its own Update.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class StationService : IStationService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;

        public StationService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Task<Station> GetBySyncId(string syncId)
        {
            // Matches on exact SyncId equality; GetIdOnSync and UpdateOnSync treat a null result
            // as no stored station with that SyncId.
            var spec = new BaseSpecifcation<Station>(x => x.SyncId == syncId);
            return unitOfWork.stationRepository.FirstOrDefault(spec);
        }
        /// <summary>
        /// Returns 0 when the SyncId is found neither in the store nor in listNew, so callers must
        /// treat 0 as not found. For example, with no stored match and listNew holding a station
        /// with that SyncId and Id 8, the result is 8.
        /// </summary>
        public async Task<int> GetIdOnSync(string syncId, List<Station>? listNew)
        {
            var item = await GetBySyncId(syncId);

            int itemId = 0;

            if (item != null)
            {
                itemId = item.Id;
            }
            else
            {
                //also check newely added data
                if (listNew != null && listNew.Count > 0)
                {
                    item = listNew.Where(x => x.SyncId == syncId).FirstOrDefault();

                    if (item != null)
                    {
                        itemId = item.Id;
                    }
                }
            }

            return itemId;
        }

        public async Task<List<Station>?> AddOnSync(List<Station>? listItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                // Max yields null on an empty table, which becomes 0, so the first batch gets Ids
                // 1, 2, 3; with a stored maximum of 5, three new stations get 6, 7, 8.
                int MaxId = await unitOfWork.stationRepository.Max(o => o.Id) ?? 0;

                for (int ctr = 0; ctr < listItem.Count; ctr++)
                {
                    MaxId = MaxId + 1;
                    listItem[ctr].Id = MaxId;
                }

                await unitOfWork.stationRepository.AddRange(listItem);
                return listItem;
            }

            return null;
        }
        public async Task UpdateOnSync(Station record)
        {
            // A null record, or one whose SyncId matches no stored station, leaves everything
            // unchanged.
            if (record != null)
            {
                var existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.Name != record.Name) existigItem.Name = record.Name;

                    // serverIP and ServerUDID are only overwritten by a non-blank incoming value,
                    // so a sync that sends them empty keeps the local values; every other field is
                    // copied even when null or empty.
                    if (!string.IsNullOrWhiteSpace(record.serverIP)
                       && existigItem.serverIP != record.serverIP)
                    {
                        existigItem.serverIP = record.serverIP;
                    }

                    if (existigItem.ModuleName != record.ModuleName) existigItem.ModuleName = record.ModuleName;

                    if (existigItem.UDID != record.UDID) existigItem.UDID = record.UDID;

                    if (!string.IsNullOrWhiteSpace(record.ServerUDID)
                        && existigItem.ServerUDID != record.ServerUDID)
                    {
                        existigItem.ServerUDID = record.ServerUDID;
                    }

                    if (existigItem.PosModuleId != record.PosModuleId) existigItem.PosModuleId = record.PosModuleId;

                    if (existigItem.isServer != record.isServer) existigItem.isServer = record.isServer;
                    if (existigItem.IsActive != record.IsActive) existigItem.IsActive = record.IsActive;

                    unitOfWork.stationRepository.Update(existigItem);
                }
            }
        }
    }
}
