/*
 * Wraps the store and station endpoints and builds image folder paths from the configured cloud
 * API base URL. Calls made before a station is set up (stations, stores, modules, activation
 * check, server info) build a fresh header dictionary through httpService's cloud, client or
 * client-module header helpers. The other calls take headers from accountService.
 * UpdateCloudOnStationReset and GetStoreAdditionalInfo first store station headers in
 * accountService, which later GetHeaders calls also see. Several methods also change the inherited
 * access_token field, which later calls reuse.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Station
{
    public class StoreService : BaseHttpService, IStoreService
    {
        private readonly AppSettings appSettings;
        private readonly IAccountService accountService;

        public StoreService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Store")
        {
            // Read once here, so a later settings change seen by the monitor does not reach
            // GetImageFolder or GetDefaultImageFolder.
            appSettings = appsettings.CurrentValue;
            this.accountService = accountService;

        }

        public Task<RequestResponse<List<ModuleStation>>> GetStations(AuthenticateResponseViewModel user)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // With a null user, no storeId is sent and access_token keeps whatever value an
            // earlier call left.
            if (user != null)
            {
                access_token = user.Token;
                parameters.Add("storeId", user.StoreSyncId);
            }

            headerList = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref headerList);

            return httpService.GetItemAsync<RequestResponse<List<ModuleStation>>>(parameters, SetEndPoint("GetStations", "User"),
                access_token, headerList);
        }
        public Task<RequestResponse<IEnumerable<StoreViewModel>>> GetStores(AuthenticateResponseViewModel user)
        {
            if (user != null) access_token = user.Token;
            headerList = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref headerList);
            return httpService.GetItemAsync<RequestResponse<IEnumerable<StoreViewModel>>>(null,
                SetEndPoint("GetStores", "User"), access_token, headerList);
        }
        public Task<RequestResponse<IEnumerable<StoreModuleViewModel>>> GetStoreModules(AuthenticateResponseViewModel user)
        {
            if (user != null) access_token =user.Token;
            headerList = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref headerList);
            return httpService.GetItemAsync<RequestResponse<IEnumerable<StoreModuleViewModel>>>(null,
                SetEndPoint("GetStoreModules"), access_token,headerList);
        }

        public Task<RequestResponse<AuthenticateResponseViewModel>> CheckIsStationActivated(ActivateStoreStationRequest module, string accessToken)
        {
            access_token = accessToken;
            headerList = new Dictionary<string, string>();
            // The client header is keyed by the request's StoreSyncId, so module must not be null.
            httpService.SetClientHeader(ref headerList, module.StoreSyncId);
            return httpService.PostItemAsync<RequestResponse<AuthenticateResponseViewModel>, ActivateStoreStationRequest>(module, headerList,
                SetEndPoint("CheckStationStatus"), access_token);
        }
        
        public Task<RequestResponse<string>> ActivateStoreStation(ActivateStoreStationRequest module, string accessToken)
        {
            // The passed token travels inside the posted body. The request itself is sent with the
            // current access_token field.
            module.Token = accessToken;
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse<string>, ActivateStoreStationRequest>(module, headerList,
               SetEndPoint("ActivateStoreStation"), access_token);
        }
       

        public Task<RequestResponse> UpdateCloudOnStationReset(ActivateStoreStationRequest stationInfo)
        {
            var module = new ModuleStation
            {
                id = stationInfo.StationId,
                syncId = stationInfo.StationSyncId,
                StoreSyncId=stationInfo.StoreSyncId,
                ipAddress = stationInfo.IP
            };
            // Must run before GetHeaders so the headers carry this station's ids and IP.
            accountService.SetStationHeaders(module);
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse, ActivateStoreStationRequest>(stationInfo, headerList,
               SetEndPoint("UpdateOnStationReset", "SyncData"), string.Empty);
        }
        /// <summary>
        /// Cuts the path at the first "bin". For example, "C:\app\bin\Debug" becomes "C:\app\". The
        /// check uses &gt; 0, so a path that starts with "bin" stays unchanged.
        /// </summary>
        private string GetContentRoot()
        {            
            string currPath = Directory.GetCurrentDirectory();
            if (currPath.IndexOf("bin") > 0)
            {
                currPath = currPath.Substring(0, currPath.IndexOf("bin"));
            }
            return currPath;
        }
        public string GetImageFolder()
        {
            // Replace changes every "/api" in the URL, for example "base/api" becomes
            // "base/Upload/".
            return appSettings.cloudApiBaseUrl.Replace("/api", "/Upload/");
        }
        public string GetDefaultImageFolder()
        {
            // Same replacement with the configured logo folder, for example "base/api" becomes
            // "base/logos/" when storeDefaultLogoFolder is "logos".
            return appSettings.cloudApiBaseUrl.Replace("/api", "/" + appSettings.storeDefaultLogoFolder + "/"); ;
        }

        public Task<RequestResponse<StoreAdditionalInfoViewModel>> GetStoreAdditionalInfo(ModuleStation station)
        {
            // Overwrites the station headers in accountService for this call and for every later
            // GetHeaders call.
            accountService.SetStationHeaders(station);
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<StoreAdditionalInfoViewModel>>(null, SetEndPoint("GetStoreAdditionalInfo"),
                      "", headerList);
        }
        public Task<RequestResponse<List<ItemVoidReason>>> GetVoidReason()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<ItemVoidReason>>>(null, SetEndPoint("GetVoidReason"),
                      access_token, headerList);
        }
        public Task<RequestResponse<ZALVALIN.Domain.Common.Models.ModuleStation>> GetServerInfoFromCloud(string storeSyncId,string deviceId)
        {
            headerList = new Dictionary<string, string>();
            httpService.SetClientModuleHeader(ref headerList, storeSyncId, deviceId);
            // The posted body is an empty string and no token is sent. The store and device are
            // identified only through the client-module headers.
            return httpService.PostItemAsync<RequestResponse<ZALVALIN.Domain.Common.Models.ModuleStation>, string>(string.Empty, headerList,
                SetEndPoint("GetServerInfo"), string.Empty);
        }
    }
}
