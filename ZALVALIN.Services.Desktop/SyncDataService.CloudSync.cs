/*
 * Partial of SyncDataService that exchanges sync data between this desktop station and the cloud
 * API through httpService, plus two local lookups through unitOfWok. Most calls build a header
 * dictionary with SetClientModuleHeader from the store sync id and an identity, then GET or POST
 * to a "SyncData/..." or "Store/..." route. SetupStationData instead uses SetClientHeader and the
 * shared access_token field. GetSyncDetailsFromCloud and SummarySyncDataToCloud also write
 * locally, through AddSyncDetails and AddSyncLog, after a cloud call.
 */
namespace ZALVALIN.Services.Desktop
{
    using AutoMapper;
    using ZALVALIN.Domain.Common;
    using ZALVALIN.Domain.Common.Entities.Desktop;
    using ZALVALIN.Domain.Common.Enums;
    using ZALVALIN.Domain.Common.Interfaces;
    using ZALVALIN.Domain.Common.Interfaces.Services;
    using ZALVALIN.Domain.Common.Models;
    using ZALVALIN.Domain.Desktop.ViewModels;
    using ZALVALIN.Services.Common;
    using System;
	using System.Collections.Generic;
    using System.Linq;
	using System.Threading.Tasks;
    using ZALVALIN.Domain.Common.ViewModels;
    using ZALVALIN.Domain.Desktop.Interfaces.Services;
    using ZALVALIN.Domain.Desktop.Interfaces;
    using ZALVALIN.Domain.Desktop.Models;

    public partial class SyncDataService : ISyncDataService
    {
        /// <summary>
        /// Posts the staff access id as the request body, not as a query parameter, and returns the
        /// server's response unchanged.
        /// </summary>
        public async Task<RequestResponse> FinalizeSync(string StoreSyncId, string Identity, string staffAccessId)
        {
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref requestHeader, StoreSyncId, Identity);
            return await httpService.PostItemAsync<RequestResponse, string>(staffAccessId, requestHeader, "SyncData/FinalizeSync");
        }

        /// <summary>
        /// Reads locally rather than from the cloud, and returns the first station whose SyncId
        /// equals syncId, or the default (null) when none matches.
        /// </summary>
        public async Task<ZALVALIN.Domain.Common.Entities.Desktop.Station> GetStationInfo(string syncId)
        {
            ISpecification<ZALVALIN.Domain.Common.Entities.Desktop.Station> spec = new BaseSpecifcation<ZALVALIN.Domain.Common.Entities.Desktop.Station>(x => x.SyncId == syncId);
            return await unitOfWok.stationRepository.FirstOrDefault(spec);
        }

        public async Task<RequestResponse> UpdateStationInfo(ActivateStoreStationRequest stationInfo)
        {
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            // For station calls, the station's own sync id fills the identity slot of the header.
            httpService.SetClientModuleHeader(ref requestHeader, stationInfo.StoreSyncId, stationInfo.StationSyncId);
            return await httpService.PostItemAsync<RequestResponse, ActivateStoreStationRequest>(stationInfo, requestHeader, "Store/UpdateStationInfo");
        }

        public async Task<RequestResponse> UpdateOnStationReset(ActivateStoreStationRequest stationInfo)
        {
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref requestHeader, stationInfo.StoreSyncId, stationInfo.StationSyncId);
            return await httpService.PostItemAsync<RequestResponse, ActivateStoreStationRequest>(stationInfo, requestHeader, "Store/UpdateOnStationReset");
        }

        /// <summary>
        /// The store id and identity are sent twice, once as the "id"/"identity" query parameters
        /// and once through the module header. The empty string is passed as the token.
        /// </summary>
        public async Task<RequestResponse<CloudData>> GetCloudUpdates(string StoreSyncId, string Identity)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>();
            requestParams.Add("id", StoreSyncId);
            requestParams.Add("identity", Identity);
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref requestHeader, StoreSyncId, Identity);
            return await httpService.GetItemAsync<RequestResponse<CloudData>>(requestParams, "SyncData/GetCloudUpdates", "", requestHeader);
        }

        public async Task<RequestResponse<CloudData>> SetupStationData(string storeId, string token = "")
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>();
            requestParams.Add("id", storeId);
            // A blank or whitespace token keeps the token already stored in access_token, so a
            // call without a token reuses the one from the last call that supplied one.
            if (!String.IsNullOrWhiteSpace(token))
            {
                access_token = token;
            }
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            // Uses the store-only client header rather than the module header, since no identity
            // is known at station setup.
            httpService.SetClientHeader(ref requestHeader, storeId);
            return await httpService.GetItemAsync<RequestResponse<CloudData>>(requestParams, "SyncData/SetupStation", access_token, requestHeader);
        }

        public async ValueTask<SyncDetails> GetSyncDetailsFromCloud(string StoreSyncId, string Identity)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>();
            requestParams.Add("id", StoreSyncId);
            requestParams.Add("identity", Identity);
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref requestHeader, StoreSyncId, Identity);
            RequestResponse<SyncDetails> cloudResult = await httpService.GetItemAsync<RequestResponse<SyncDetails>>(requestParams, "SyncData/GetSyncDetails", null, requestHeader);
            SyncDetails cloudSyncDetails = cloudResult.data;
            // Reads the locally stored details after the cloud call, so they can be compared with
            // the cloud copy.
            SyncDetails currentSyncDetails = await GetSyncDetails();

            // Cloud details are saved only when none exist locally. Existing local details are
            // never overwritten here, yet the cloud copy is still returned either way.
            if (cloudSyncDetails != null && currentSyncDetails == null)
            {
                await AddSyncDetails(cloudSyncDetails);
            }

            return cloudSyncDetails;
        }

        public async Task<RequestResponse> SummarySyncDataToCloud(SyncOrderRequest syncOrderRequest)
        {
            RequestResponse result = null;
            try
            {
                // Gathers the order's data locally before any header or network work, so a failure
                // here also reaches the handler below.
                var clientData = await GetOrderDetails(syncOrderRequest.orderId);
                Dictionary<string, string> requestHeader = new Dictionary<string, string>();
                httpService.SetClientModuleHeader(ref requestHeader, syncOrderRequest.StoreSyncId, syncOrderRequest.Identity);
                result = await httpService.PostItemAsync<RequestResponse, ClientData>(clientData, requestHeader, "SyncData/SyncOnSettleOrder");
                // The sync log entry is written only on a non-null response whose status is true.
                // Failed or null responses leave the order without a log entry.
                if (result != null && result.status)
                {
                    await AddSyncLog(syncOrderRequest.orderId);
                }
            }
            catch (AggregateException errors)
            {
                // Only AggregateException is converted into a failed response. Any other exception
                // propagates to the caller.
                string failureMessage = string.Empty;

                foreach (Exception exception in errors.InnerExceptions)
                {
                    // Messages are concatenated without a separator, so inner messages "A" and "B"
                    // become "AB".
                    failureMessage += exception.Message;
                }

                result = new RequestResponse
                {
                    status = false,
                    message = failureMessage
                };
            }

            // This can be null when the post returned null and no exception occurred.
            return result;
        }
    }
}
