/*
 * Wraps a remote sync API for a station: most methods take fresh headers from the account service
 * and call the shared HTTP client against an action endpoint. They hand back either the whole
 * RequestResponse or just its data or status. The inherited headerList and access_token fields are
 * shared state that calls overwrite before sending. A smaller group of methods works on the local
 * station record through the unit of work: they copy values from the server into the first stored
 * station row and commit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;

namespace ZALVALIN.Services.Station
{
    using Station = ZALVALIN.Domain.Common.Entities.Desktop.Station;

    public class SyncDataService : BaseHttpService, ISyncDataService
    {
        readonly IAccountService accountService;
        /// <summary>
        /// Unit of work for local storage; only the station methods at the end of the class use it,
        /// always on the first station row the repository returns.
        /// </summary>
        readonly IUnitOfWorkStation unitOfWok;
        /// <summary>
        /// The base receives "SyncData" at construction, while each SetEndPoint call below supplies
        /// only the action name.
        /// </summary>
        public SyncDataService(IHttpClientService httpService,
            IOptionsMonitor<AppSettings> appSettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService, IUnitOfWorkStation unitOfWok)
            : base(httpService, appSettings, appSettingsOld, "SyncData")
        {
            this.accountService = accountService;
            this.unitOfWok = unitOfWok;
        }
        public Task<RequestResponse<bool>> SetupStation(AuthenticateResponseViewModel user)
        {
            // When user is null, the token left in access_token by an earlier call is sent again,
            // and the null user is still posted as the body.
            if (user != null)
            {
                access_token = user.Token;
            }
            // Headers are fetched again here and in every other request method because headerList
            // is one field shared by all of them.
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse<bool>, AuthenticateResponseViewModel>(user, headerList, SetEndPoint("SetupStation"), access_token);
        }
        public Task<RequestResponse<string>> ForceStopSyncInProgress(AuthenticateResponseViewModel user)
        {
            if (user != null)
            {
                access_token = user.Token;
            }

            headerList = accountService.GetHeaders();
            // SetClientHeader takes headerList by ref, so it can change or replace the list just
            // fetched using the store sync id; that same id is then posted as the request body.
            httpService.SetClientHeader(ref headerList, user.StoreSyncId);
            return httpService.PostItemAsync<RequestResponse<string>, string>(user.StoreSyncId, headerList, SetEndPoint("ForceStopSyncInProgress"), access_token);
        }
        public Task<RequestResponse<ModuleStation>> UpdateStationIdentity(ActivateStoreStationRequest station)
        {
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse<ModuleStation>, ActivateStoreStationRequest>(station, headerList, SetEndPoint("UpdateStationIdentity"), "");
        }
        public Task<RequestResponse> SyncCloudOnSettleOrder(SyncOrderRequest syncOrderRequest)
        {
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse, SyncOrderRequest>(syncOrderRequest, headerList, SetEndPoint("SyncCloudOnSettleOrder"), "");
        }
        public Task<RequestResponse> RemoveOrder(int orderId)
        {
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse, int>(orderId, headerList, SetEndPoint("RemoveOrder"), "");
        }
        public Task<RequestResponse<Order>> GetOrder(int orderId)
        {
            // The order id travels as the "orderId" query parameter rather than in a request body.
            Dictionary<string, string> parameters = new()
            {
                { "orderId", orderId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<Order>>(parameters, SetEndPoint("GetOrder"), "", headerList);
        }

        public async Task<Station> GetActivatedStation()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<Station> response = await httpService.GetItemAsync<RequestResponse<Station>>(null, SetEndPoint("GetActivatedStation"), "", headerList);
            // The null-conditional yields null both when no response comes back and when the
            // response carries no data.
            return response?.data;
        }
        async Task<int> GetOrderNotSyncCount()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<int> response = await httpService.GetItemAsync<RequestResponse<int>>(null, SetEndPoint("GetOrderNotSyncCount"), "", headerList);
            // Unlike the methods that use ?., this reads data directly, so a null response throws
            // NullReferenceException rather than returning a default.
            return response.data;
        }
        public async Task<int> GetOrderNotSyncCount(int levelId)
        {
            int count = 0;
            // Both branches hit the same GetOrderNotSyncCount endpoint and differ only in
            // parameters: levelId 2 asks with none, while levelId 3 sends the StaffParam
            // parameters.
            if (levelId <= 2)
            {
                count = await GetOrderNotSyncCount();
            }
            else
            {
                count = await GetStaffOrderNotSyncCount();
            }
            return count;
        }
        public async Task<bool> HasUnSyncedOrders()
        {
            headerList = accountService.GetHeaders();
            // Sends the StaffParam parameters, as GetMyOrders and the higher-level count do.
            RequestResponse<bool> response = await httpService.GetItemAsync<RequestResponse<bool>>(StaffParam(), SetEndPoint("HasUnSyncedOrders"), "", headerList);
            return response.data;
        }
        async Task<int> GetStaffOrderNotSyncCount()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<int> response = await httpService.GetItemAsync<RequestResponse<int>>(StaffParam(), SetEndPoint("GetOrderNotSyncCount"), "", headerList);
            return response.data;
        }

        public async Task<List<OrderDetails>> GetMyOrders()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<List<OrderDetails>> response = await httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(StaffParam(), SetEndPoint("GetMyOrders"), "", headerList);
            return response?.data;
        }
        public async Task<List<OrderDetails>> GetAllOrders()
        {
            headerList = accountService.GetHeaders();
            // Same shape as GetMyOrders but sends no parameters.
            RequestResponse<List<OrderDetails>> response = await httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(null, SetEndPoint("GetAllOrders"), "", headerList);
            return response?.data;
        }

        public async Task<SyncDetails> GetSyncDetails()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<SyncDetails> response = await httpService.GetItemAsync<RequestResponse<SyncDetails>>(null, SetEndPoint("GetSyncDetails"), "", headerList);
            return response?.data;

        }
        public async Task<bool?> RemoveSyncDetails()
        {
            headerList = accountService.GetHeaders();
            // The removal is issued as a GET, and only status is passed on, so the caller gets
            // null when no response arrives.
            RequestResponse<string> response = await httpService.GetItemAsync<RequestResponse<string>>(null, SetEndPoint("RemoveSyncDetails"), "", headerList);
            return response?.status;

        }
        public async Task<SyncDismissDetails> GetSyncDismissDetails()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<SyncDismissDetails> response = await httpService.GetItemAsync<RequestResponse<SyncDismissDetails>>(null, SetEndPoint("GetSyncDismissDetails"), "", headerList);
            return response?.data;
        }

        public async Task<SyncDetails> GetSyncDetailsFromCloud()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<SyncDetails> response = await httpService.GetItemAsync<RequestResponse<SyncDetails>>(null, SetEndPoint("GetSyncDetailsFromCloud"), "", headerList);
            return response?.data;

        }
        public async Task<List<CloudUpdatesEntity>> GetCloudUpdates()
        {
            headerList = accountService.GetHeaders();
            RequestResponse<List<CloudUpdatesEntity>> response = await httpService.GetItemAsync<RequestResponse<List<CloudUpdatesEntity>>>(null, SetEndPoint("GetCloudUpdates"), "", headerList);
            return response.data;
        }

        public async Task<RequestResponse<StationSyncInfo>> SyncStation()
        {
            headerList = accountService.GetHeaders();
            // The POST body is an empty string, and the whole response, status included, goes back
            // to the caller.
            var response = await httpService.PostItemAsync<RequestResponse<StationSyncInfo>, string>("", headerList, SetEndPoint("SyncStation"), "");
            return response;
        }

        public async Task UpdateStationInfo(Station station)
        {
            // Nothing happens when station is null or no local row exists; no new row is created.
            if (station != null)
            {
                Station stationInLocal = await unitOfWok.stationRepository.FirstOrDefault();
                if (stationInLocal != null)
                {
                    // Only these seven fields are copied; other fields of the local row, such as
                    // SyncId, are left as they were.
                    stationInLocal.Name = station.Name;
                    stationInLocal.ModuleName = station.ModuleName;
                    stationInLocal.PosModuleId = station.PosModuleId;
                    stationInLocal.IP = station.IP;
                    stationInLocal.serverIP = station.serverIP;
                    stationInLocal.ServerUDID = station.ServerUDID;
                    stationInLocal.isServer = station.isServer;
                    unitOfWok.stationRepository.Update(stationInLocal);
                    // Complete is awaited after Update so the copied values are committed before
                    // the method returns.
                    await unitOfWok.Complete();
                }
            }
        }
        public async Task<Station> UpdateClientStationInfo(ModuleStation serverStation)
        {
            if (serverStation != null)
            {
                Station stationInLocal = await unitOfWok.stationRepository.FirstOrDefault();
                if (stationInLocal != null)
                {
                    // Only the server's address and device id are written, into serverIP and
                    // ServerUDID. The updated local row is returned, and null comes back when
                    // serverStation is null or no local row exists.
                    stationInLocal.serverIP = serverStation.ipAddress;
                    stationInLocal.ServerUDID = serverStation.deviceId;
                    unitOfWok.stationRepository.Update(stationInLocal);
                    await unitOfWok.Complete();
                    return stationInLocal;
                }
            }
            return null;
        }

        public async Task<RequestResponse<Station>> GetStationInfo()
        {
            // With no local station row, the posted body stays string.Empty.
            string syncId = string.Empty;
            Station stationInLocal = await unitOfWok.stationRepository.FirstOrDefault();
            if (stationInLocal != null)
            {
                syncId = stationInLocal.SyncId;
            }
            headerList = accountService.GetHeaders();
            return await httpService.PostItemAsync<RequestResponse<Station>, string>(syncId, headerList, SetEndPoint("GetStationInfo"), "");
        }
    }
}
