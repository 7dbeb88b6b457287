/*
 * Activates a point-of-sale station for the current user's store and saves it locally, and later
 * re-points a station at its server after the server's address changes. SetUpStation checks
 * activation with the store service and then takes one of two paths: a server path that schedules
 * a Windows service and sets up sync, or a client path that points at the chosen server. Both
 * paths end in UpdateStation, which activates at the cloud, updates the station identity through
 * the sync service and writes the Station row via AddStation. Two pieces of state are changed
 * along the way: appSettings.cloudApiBaseUrl, which UpdateAPIAddress and SetAPIBaseAddress
 * rewrite, and authenticator.StationInfo, which receives IDs, addresses and UDIDs. ReSetServer
 * uses the stored isServer flag to pick the server or client reset routine.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using Microsoft.Extensions.Options;
using System;
using System.Net;
using System.Threading.Tasks;
using ZALVALIN.Licencing.Interface;

namespace ZALVALIN.POS.Windows.Services
{
    public class StationService : IStationService
    {
        /// <summary>
        /// Holds stationRepository; Add only stages a Station, and nothing is written until
        /// Complete is awaited.
        /// </summary>
        readonly IUnitOfWorkStation unitOfWok;
        /// <summary>
        /// Taken from the options monitor once, in the constructor; its cloudApiBaseUrl is changed
        /// in place whenever the API address is switched.
        /// </summary>
        private readonly AppSettings appSettings;
        /// <summary>
        /// Supplies the cloudApiBaseUrl that SetAPIBaseAddress restores when it is called with no
        /// address.
        /// </summary>
        readonly AppSettings appSettingsOld;
        readonly IMessageStateManager messageStateManager;
        readonly IWindowStateManager windowStateManager;
        readonly INetworkUtility networkUtility;
        readonly ISchedulerService schedulerService;
        readonly ISyncDataService syncDataService;
        readonly IStoreService storeService;
        readonly IAuthenticator authenticator;
        readonly IHardwareInfo hardwareInfoService;
        public StationService(IUnitOfWorkStation unitOfWok,
            IOptionsMonitor<AppSettings> appsettings,
            IOptions<AppSettings> appSettingsOld,
            IMessageStateManager messageStateManager,
            IWindowStateManager windowStateManager,
            INetworkUtility networkUtility,
            ISchedulerService schedulerService,
            ISyncDataService syncDataService,
            IStoreService storeService,
            IAuthenticator authenticator,
            IHardwareInfo hardwareInfoService)
        {
            this.unitOfWok = unitOfWok;
            this.appSettings = appsettings.CurrentValue;
            this.appSettingsOld = appSettingsOld.Value;
            this.messageStateManager = messageStateManager;
            this.windowStateManager = windowStateManager;
            this.networkUtility = networkUtility;
            this.schedulerService = schedulerService;
            this.syncDataService = syncDataService;
            this.storeService= storeService;
            this.authenticator = authenticator;
            this.hardwareInfoService = hardwareInfoService;
        }

        /// <summary>
        /// Returns the single stored station row, or default when there is none; it reads the same
        /// record that AddStation writes.
        /// </summary>
        public Task<Station> GetActivatedStation()
        {
           return unitOfWok.stationRepository.SingleOrDefault();
        }

        /// <summary>
        /// Copies the request's IDs, addresses and UDIDs into a Station entity, taking isServer
        /// from the argument. A null request returns false without touching the repository.
        /// Otherwise the row is added and committed before the method returns true.
        /// </summary>
        public async Task<bool> AddStation(ActivateStoreStationRequest station,bool isServer)
        {
            if (station != null)
            {
                var stationInfo = new Station
                {
                    Id = station.StationId,
                    SyncId = station.StationSyncId,
                    PosModuleId = station.PosModuleId,
                    UDID = station.UDID,
                    IP = station.IP,
                    serverIP = station.ServerIP,
                    ServerUDID = station.ServerUDID,
                    Name = station.Name,
                    ModuleName = station.ModuleName,
                    StoreSyncId = station.StoreSyncId,
                    StoreId = station.StoreId,
                    isServer = isServer
                };
                await unitOfWok.stationRepository.Add(stationInfo);
                await unitOfWok.Complete();
                return true;
            }
            return false;
        }
        public void GetIPPort(ref string ip, ref int? port)
        {
            if (!string.IsNullOrWhiteSpace(ip) && ip.Contains(":"))
            {
                var arr = ip.Split(":");
                if (arr != null && arr.Length > 1)
                {
                    ip = arr[0];
                    int p = 0;
                    if (int.TryParse(arr[1], out p))
                        port = p;
                }
            }
        }
        public string UpdateAPIAddress(string ip = null)
        {
            string baseAddress;
            if (!string.IsNullOrWhiteSpace(ip))
            {
                int? port = null;
                GetIPPort(ref ip, ref port);
                if (port == null)
                {
                    port = 5000;
                }

                var aPIAddress = $"http://{IPAddress.Parse(ip)}:{port}/api";
                baseAddress = new Uri(aPIAddress).ToString();
                if (appSettings.Environment != "Development")
                {
                    baseAddress = SetAPIBaseAddress(baseAddress);
                }
                else
                {
                    // In Development the stored address comes from desktopApiUrl, while the method
                    // still returns the address built from ip, so the return value and the stored
                    // setting differ.
                    SetAPIBaseAddress(new Uri(appSettings.desktopApiUrl).ToString());
                }

            }
            else
            {
                baseAddress = SetAPIBaseAddress();
            }
            return baseAddress;
        }
        /// <summary>
        /// Any non-null string, even an empty one, is stored as cloudApiBaseUrl; only null restores
        /// the value from appSettingsOld. It returns whatever ends up stored. It is virtual, so a
        /// subclass can replace how the address is applied.
        /// </summary>
        protected virtual string SetAPIBaseAddress(string baseAddress = null)
        {
            if (baseAddress != null || !string.IsNullOrWhiteSpace(baseAddress))
            {
                appSettings.cloudApiBaseUrl = baseAddress;
            }
            else
            {
                appSettings.cloudApiBaseUrl = appSettingsOld.cloudApiBaseUrl;
            }
            return appSettings.cloudApiBaseUrl;
        }

        /// <summary>
        /// Entry point for activation. A null selection or a missing local IP only shows an error
        /// and returns false. The spinner is shown only once a local IP is found, and the Setup
        /// chain is left to hide it.
        /// </summary>
        public async Task<bool> SetUpStation(ModuleStation? selectedStation, ModuleStation serverStation)
        {
            bool isStationSetup = false;
            if (selectedStation != null)
            {
                var IpAddress = networkUtility.GetLocalIPAddress();
                if (IpAddress != null)
                {
                    windowStateManager.ShowSpinner();
                    // The station's address is always replaced with this machine's current local
                    // IP, whatever value it arrived with.
                    selectedStation.ipAddress = IpAddress.ToString();
                    isStationSetup = await Setup(selectedStation, serverStation);
                }
                else
                {
                    messageStateManager.ShowError("No Internet");
                }
            }
            else
            {
                messageStateManager.ShowError("Please select a station");
            }
            return isStationSetup;
        }
        /// <summary>
        /// Dereferences authenticator.CurrentUser directly, so a user must be signed in before this
        /// runs. The activation check must succeed before either the server or the client branch
        /// runs. A null response or a false status shows the response message, or a generic one,
        /// and returns false.
        /// </summary>
        private async Task<bool> Setup(ModuleStation selectedStation, ModuleStation serverStation)
        {
            bool isStationSetup = false;
            selectedStation.StoreSyncId = authenticator.CurrentUser.StoreSyncId;
            if (serverStation != null)
            {
                selectedStation.ServerIP = serverStation.ipAddress;
            }
            // StationInfo now refers to the same ModuleStation object, so later writes through
            // authenticator.StationInfo also change selectedStation.
            authenticator.StationInfo = selectedStation;
            ActivateStoreStationRequest stationSetupRequest = new ActivateStoreStationRequest
            {
                StoreName = selectedStation.StoreName,
                StoreSyncId = selectedStation.StoreSyncId,
                StationSyncId = selectedStation.syncId,
                Name = selectedStation.name,
                ModuleName = selectedStation.moduleName,
                PosModuleId = selectedStation.PosModuleId,
                IP = selectedStation.ipAddress,
                ServerIP = selectedStation.ServerIP
            };
            // The device UDID comes from the hardware info service and is reused as ServerUDID
            // when this station is the server.
            stationSetupRequest.UDID = hardwareInfoService.GenerateUID("ZALVALIN.POS.Windows");
            RequestResponse<AuthenticateResponseViewModel> _response = await storeService.CheckIsStationActivated(stationSetupRequest, authenticator.CurrentUser?.Token);
            if (_response != null && _response.status)
            {
                if (selectedStation.isServer)
                {
                    // A server station is its own server, so its own IP and UDID fill the server
                    // fields of the request and of StationInfo.
                    stationSetupRequest.ServerIP = selectedStation.ipAddress;
                    stationSetupRequest.ServerUDID = stationSetupRequest.UDID; 
                    authenticator.StationInfo.ServerUDID = stationSetupRequest.UDID;
                    isStationSetup = await SetupServerStation(stationSetupRequest);
                }
                else
                {
                    isStationSetup = await SetupClientStation(stationSetupRequest, serverStation);
                }
            }
            else
            {
                ShowErrorMessage(_response != null ? _response.message : "Something went wrong while processing current tracsaction . Please contact our support center.");
            }
            return isStationSetup;
        }
        /// <summary>
        /// Outside Development, registers a Windows service bound to this station's IP and optional
        /// port; in Development scheduling is skipped and counts as success. After scheduling, the
        /// API address is pointed at this machine, sync is set up for the current user, and
        /// UpdateStation then runs with isServer true.
        /// </summary>
        private async Task<bool> SetupServerStation(ActivateStoreStationRequest stationSetupRequest)
        {
            bool isServiceScheduled = true;
            bool isStationSetup = false;
            if (appSettings.Environment != "Development")
            {
                int? port = default(int?);
               var  ip = stationSetupRequest.IP;
                // IP here is the local address set in SetUpStation; any ":port" suffix is split
                // off first so IPAddress.Parse receives a bare address.
                GetIPPort(ref ip, ref port);
                isServiceScheduled = schedulerService.ScheduleWindowsService(IPAddress.Parse(ip), 
                    port);
            }
            if (isServiceScheduled)
            {
                UpdateAPIAddress(stationSetupRequest.IP);
                var syncClientResponse = await syncDataService.SetupStation(authenticator.CurrentUser);
                if (syncClientResponse != null && syncClientResponse.status)
                {
                    isStationSetup = await UpdateStation(stationSetupRequest, true);
                }
                else
                {
                    // On sync setup failure, the API address is restored to the fallback before
                    // the error is shown and the in-progress sync is force-stopped.
                    UpdateAPIAddress();
                    ShowErrorMessage(syncClientResponse == null ? "Error while Configuring server please try again after some time or contact our support center" : syncClientResponse.message);
                    await ForceStopSyncInProgress();
                }
            }
            else
            {
                ShowErrorMessage("Error in Scheduling Server API please try again");
                await ForceStopSyncInProgress();
            }

            // True only when the service was scheduled, or skipped in Development, and the station
            // was activated and saved.
            return isServiceScheduled && isStationSetup;
        }
        /// <summary>
        /// When a server station is given, its IP and deviceId become the request's server fields
        /// and the API address is pointed at that server. With a null server, the request keeps the
        /// ServerIP already on the selected station and the API address is left unchanged.
        /// </summary>
        private async Task<bool> SetupClientStation(ActivateStoreStationRequest stationSetupRequest, ModuleStation serverStation)
        {
            bool isStationSetup = false;
            if (serverStation != null)
            {
                stationSetupRequest.ServerIP = serverStation.ipAddress;
                stationSetupRequest.ServerUDID = serverStation.deviceId;
                authenticator.StationInfo.ServerUDID = serverStation.deviceId;
                UpdateAPIAddress(serverStation.ipAddress);
            }
            isStationSetup = await UpdateStation(stationSetupRequest, false);
            return isStationSetup;
        }
        /// <summary>
        /// Activates the station at the cloud, then updates the station identity through the sync
        /// service to obtain StoreId and the station id. It copies these and the request's
        /// addresses and UDIDs into StationInfo, then saves locally through AddStation. If the
        /// cloud returns success with blank data, the identity update and local save are skipped
        /// and false is returned, but HasError is still cleared and the spinner hidden.
        /// </summary>
        private async Task<bool> UpdateStation(ActivateStoreStationRequest stationSetupRequest, bool isServer)
        {
            bool isUpdated = false;
            var response = await storeService.ActivateStoreStation(stationSetupRequest, authenticator.CurrentUser?.Token);
            if (response != null && response.status)
            {
                var encryptedUID = response.data;
                if (!string.IsNullOrWhiteSpace(encryptedUID))
                {
                    var stationIdentityResponse = await syncDataService.UpdateStationIdentity(stationSetupRequest);
                    if (stationIdentityResponse != null && stationIdentityResponse.data != null)
                    {
                        stationSetupRequest.StoreId = stationIdentityResponse.data.StoreId;
                        stationSetupRequest.StationId = stationIdentityResponse.data.id;
                        authenticator.StationInfo.id = stationSetupRequest.StationId;
                        authenticator.StationInfo.StoreId = stationSetupRequest.StoreId;
                        authenticator.StationInfo.StoreName = stationSetupRequest.StoreName;
                        authenticator.StationInfo.ServerIP = stationSetupRequest.ServerIP;
                        authenticator.StationInfo.ipAddress = stationSetupRequest.IP;
                        authenticator.StationInfo.ServerUDID = stationSetupRequest.ServerUDID;
                        authenticator.StationInfo.deviceId = stationSetupRequest.UDID;
                        isUpdated = await AddStation(stationSetupRequest, isServer);
                    }
                    else
                    {
                        ShowErrorMessage("Unable update station Info at Local Server.Please retry again or contact our support center");
                        // This early return leaves HasError as it was; ShowErrorMessage has
                        // already hidden the spinner.
                        return isUpdated;
                    }
                  
                }
                // Reached after a successful save and also after the blank-data case, so the error
                // flag is cleared on both.
                messageStateManager.HasError = false;
                windowStateManager.HideSpinner();
            }
            else
            {
                ShowErrorMessage("Unable to save module activation details at cloud ,please try again.");
            }
            return isUpdated;
        }
        /// <summary>
        /// Pairs every error with hiding the spinner, so a failed step does not leave the spinner
        /// running.
        /// </summary>
        void ShowErrorMessage(string message)
        {
            messageStateManager.ShowError(message);
            windowStateManager.HideSpinner();
        }
        /// <summary>
        /// Shows an error only when a response arrives with a false status; a null response returns
        /// silently.
        /// </summary>
        async Task ForceStopSyncInProgress()
        {
            RequestResponse<string> resp = await syncDataService.ForceStopSyncInProgress(authenticator.CurrentUser);
            if (resp != null && !resp.status)
            {
                ShowErrorMessage("Unable to Revert Sync In Progress. Please contact our Team");
            }
        }

        /// <summary>
        /// Requires authenticator.StationInfo to be set, because its isServer flag selects which
        /// reset routine runs.
        /// </summary>
        public async Task<bool> ReSetServer()
        {
            if (authenticator.StationInfo.isServer)
            {
                return await ResetServerStation();
            }
            else
            {
                return await ResetClientStation();
            }

        }
        /// <summary>
        /// Re-registers the server's Windows service on the machine's current local IP. It reads
        /// the station record from the local server, rewrites both its IP and its server IP to that
        /// address, and then updates the station identity and the cloud in that order. Success is
        /// reported through messageStateManager.ShowError, the same call the failures use.
        /// </summary>
        async Task<bool> ResetServerStation()
        {
            bool isServiceScheduled = true;
            bool isReset = false;
            var IpAddress = networkUtility.GetLocalIPAddress();
            if (IpAddress != null)
            {
                string ip = IpAddress.ToString();
                if (appSettings.Environment != "Development")
                {
                    // Outside Development, a stored ServerIP equal to the current IP is reported
                    // as a stopped service, and false is returned without rescheduling.
                    if (authenticator.StationInfo.ServerIP == ip)
                    {
                        messageStateManager.ShowError("Server is not responding. It is not running. Please restart server service from Services");
                        return isServiceScheduled && isReset;
                    }

                    int? port = default(int?);
                    GetIPPort(ref ip, ref port);
                    isServiceScheduled = schedulerService.ScheduleWindowsService(IPAddress.Parse(ip),
                       port);
                }
                // If scheduling fails, the method returns false with no message or spinner change
                // of its own.
                if (isServiceScheduled)
                {
                    UpdateAPIAddress(ip);
                    var stationInfoResponse = await syncDataService.GetStationInfo();
                    if (stationInfoResponse != null && stationInfoResponse.data != null)
                    {
                        // Station and server addresses are set to the same IP because the server
                        // station serves itself.
                        stationInfoResponse.data.serverIP = ip;
                        stationInfoResponse.data.IP = ip;
                        await syncDataService.UpdateStationInfo(stationInfoResponse.data);
                        ActivateStoreStationRequest stationUpdateRequest = new ActivateStoreStationRequest
                        {
                            StationId = stationInfoResponse.data.Id,
                            StoreSyncId = stationInfoResponse.data.StoreSyncId,
                            StationSyncId = stationInfoResponse.data.SyncId,
                            UDID = stationInfoResponse.data.UDID,
                            ServerUDID = stationInfoResponse.data.ServerUDID,
                            IP = ip,
                            ServerIP = ip
                        };
                        var stationIdentityResponse = await syncDataService.UpdateStationIdentity(stationUpdateRequest);
                        if (stationIdentityResponse != null && stationIdentityResponse.status)
                        {
                            // The cloud is updated only after the local identity update has
                            // succeeded.
                            var responseCloud = await storeService.UpdateCloudOnStationReset(stationUpdateRequest);
                            if (responseCloud != null && responseCloud.status)
                            {
                                isReset = true;
                                messageStateManager.ShowError("Server is Reset & Ready to Use");   //SUCCESS!
                                authenticator.StationInfo.ServerIP = ip;
                                windowStateManager.HideSpinner();
                            }
                            else
                            {
                                messageStateManager.ShowError("Unable update station Info at Cloud.Please retry again or contact our support center");
                                windowStateManager.HideSpinner();
                            }
                        }
                        else
                        {
                            messageStateManager.ShowError("Unable update station Info at Local Server.Please retry again or contact our support center");
                            windowStateManager.HideSpinner();
                        }
                        windowStateManager.HideSpinner();
                    }
                    else
                    {
                        messageStateManager.ShowError("Server is not Up on New IP. So Unable to get station Info from sever to update.Please retry again or contact our support center");
                        windowStateManager.HideSpinner();
                    }
                }
            }
            else
            {
                // Reached only when GetLocalIPAddress returns null.
                messageStateManager.ShowError("Invalid IP Address");
                windowStateManager.HideSpinner();
            }
            return isServiceScheduled && isReset;
        }
        /// <summary>
        /// Restores the fallback API address first, then asks the store service for the store's
        /// current server station. The client record is updated through the sync service with that
        /// data. Only then is the API address switched to the server's IP, and the identity update
        /// is sent there. Some failure branches show a message without hiding the spinner.
        /// </summary>
        async Task<bool> ResetClientStation()
        {
            bool isReset = false;
            UpdateAPIAddress(null);
            var responseServerStation = await storeService.GetServerInfoFromCloud(authenticator.StationInfo.StoreSyncId, authenticator.StationInfo.syncId);
            if (responseServerStation != null && responseServerStation.status)
            {
                var serverStation = responseServerStation.data;
                if (serverStation != null)
                {
                    var clientStation = await syncDataService.UpdateClientStationInfo(responseServerStation.data);
                    if (clientStation != null)
                    {
                        // Switched only after UpdateClientStationInfo returns a record, so the
                        // identity update below goes to the new server address.
                        UpdateAPIAddress(serverStation.ipAddress);

                        authenticator.StationInfo.ServerIP = serverStation.ipAddress;
                        authenticator.StationInfo.ServerUDID = serverStation.deviceId;

                        // Built from the client record the sync service returned, not from
                        // authenticator.StationInfo.
                        ActivateStoreStationRequest stationUpdateRequest = new ActivateStoreStationRequest
                        {
                            StoreSyncId = clientStation.StoreSyncId,
                            StationSyncId = clientStation.SyncId,
                            IP = clientStation.IP,
                            UDID = clientStation.UDID,
                            ServerIP = clientStation.serverIP,
                            ServerUDID = clientStation.ServerUDID
                        };
                        var stationIdentityResponse = await syncDataService.UpdateStationIdentity(stationUpdateRequest);
                        if (stationIdentityResponse != null && stationIdentityResponse.status)
                        {
                            isReset = true;
                            messageStateManager.ShowError("Server Info on Client Station is Reset & Ready to Use");   //SUCCESS!
                            windowStateManager.HideSpinner();
                        }
                        else
                        {
                            messageStateManager.ShowError("Unable to update Server with Client Station Changes.Please retry again or contact our support center");
                            windowStateManager.HideSpinner();
                        }

                    }
                    else
                    {
                        messageStateManager.ShowError("Unable to Update Client Station with Server Changes");
                    }
                }
                else
                {
                    messageStateManager.ShowError("Unable to fetch Server Station Info from cloud");
                }
            }
            else if (responseServerStation != null)
            {
                messageStateManager.ShowError(responseServerStation.message);
            }
            else
            {
                messageStateManager.ShowError("Something went wrong please try after sometime or contact our support center");
            }
            return isReset;
        }
    }
}
