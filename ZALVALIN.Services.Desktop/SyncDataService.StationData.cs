/*
 * Reads and writes local sync bookkeeping through the shared unit of work. One lookup finds a
 * dismiss record by staff access id and sync id, another wraps the staff list as cloud data, and a
 * private helper replaces the stored sync details record.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using static System.Net.WebRequestMethods;
namespace ZALVALIN.Services.Desktop
{

    public partial class SyncDataService : ISyncDataService
    {
  
        public Task<SyncDismissDetails> GetSyncDismissDetails(int staffAccessId,string staffAccessSyncId)
        {
            // A record matches only when both the staff access id and the sync id are equal.
            var spec = new BaseSpecifcation<SyncDismissDetails>(x => x.StaffAccessId == staffAccessId && x.StaffAccessSyncId == staffAccessSyncId);
            return unitOfWok.syncDismissDetailsRepository.SingleOrDefault(spec);
        }

        public async Task<CloudData> GetStationData()
        {
            var stationData = new CloudData();
          
            // Only the staff list is filled; every other CloudData member keeps its default.
            stationData.StaffAccess = await accountService.GetAllStaff();
            return stationData;
        }

        /// <summary>
        /// The record returned by GetSyncDetails is removed before the new one is added, so passing
        /// null only removes it.
        /// </summary>
        async ValueTask AddSyncDetails(SyncDetails data)
        {

            var existigData = await GetSyncDetails();
            bool isSomethingchanged = false;
            if (existigData != null)
            {
                unitOfWok.syncDetailsRepository.Remove(existigData);
                isSomethingchanged=true;
            }

            if (data != null)
            {
                await unitOfWok.syncDetailsRepository.Add(data);
                isSomethingchanged = true;
            }
            // One Complete call saves the removal and the add together, and it is skipped when
            // neither happened.
            if (isSomethingchanged==true)
            {
                await unitOfWok.Complete();
            }
           


        }

    }
}
