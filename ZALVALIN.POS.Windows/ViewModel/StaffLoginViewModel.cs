/*
 * Drives the staff login screen. It holds the pass code, store logo and about text as bindable
 * properties that raise change notifications, and hands login and pass-code entry to command
 * objects built around itself. Construction starts an asynchronous load. The load first resolves
 * the activated station into the authenticator and the window title, then fetches the store's
 * extra details for that station and fills in the logo, the about text and the store name. A store
 * lookup whose response reports failure becomes a queued error message.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel;

public class StaffLoginViewModel : BaseViewModel, IAsyncInitialization
{
    private readonly IStoreService storeService;
    private readonly IStationService stationService;
    private readonly IOptionsMonitor<AppSettings> appSettings;
    private readonly IAuthenticator authenticator;
    private readonly IResponseHandler responseHandler;
    private string _PassCode;
    private string _Logo;
    private string _About;
    private bool _isDefaultLogo;
    private bool _isUserLogo;
    /// <summary>
    /// This is the task of the load the constructor starts without awaiting. Awaiting it tells
    /// callers when station and store details are in place, and any exception thrown during the
    /// load surfaces through it.
    /// </summary>
    public Task Initialization { get; private set; }
    public string PassCode
    {
        get
        {
            return _PassCode;
        }
        set
        {
            _PassCode = value;
            NotifyPropertyChanged("PassCode");
        }
    }
    public string Logo
    {
        get
        {
            return _Logo;
        }
        set
        {
            _Logo = value;
            NotifyPropertyChanged("Logo");
        }
    }
    public string About
    {
        get
        {
            return _About;
        }
        set
        {
            _About = value;
            NotifyPropertyChanged("About");
        }
    }    
    public bool isDefaultLogo
    {
        get
        {
            return _isDefaultLogo;
        }
        set
        {
            _isDefaultLogo = value;
            NotifyPropertyChanged("isDefaultLogo");
        }
    }

    public bool isUserLogo
    {
        get
        {
            return _isUserLogo;
        }
        set
        {
            _isUserLogo = value;
            NotifyPropertyChanged("isUserLogo");
        }
    }
    public IAsyncCommand LoginCommand { get; }
    public ICommand SetPassCodeCommand { get; }
    public ICommand ClearPassCodeCommand { get; }
    public StaffLoginViewModel(
        IStoreService storeService,
        IWindowStateManager windowStateManager,
        IAuthenticator authenticator,
        IRenavigator allOrdersRenavigator,
        IRenavigator staffBankClockInRenavigator,
        IRenavigator cashierClockInRenavigator,
        IOptionsMonitor<AppSettings> appSettings,
        IMessageStateManager messageStateManager,
        ISlipHttpService slipService,
        ISyncDataService syncDataService,
        IStationService stationService,
        IResponseHandler responseHandler) {
        this.storeService = storeService;
        this.windowStateManager = windowStateManager;
        this.messageStateManager = messageStateManager;
        this.appSettings = appSettings;
        this.stationService = stationService;
        this.authenticator = authenticator;
        this.responseHandler = responseHandler;
        SetPassCodeCommand = new SetPassCodeCommand(this);
        ClearPassCodeCommand = new ClearPassCodeCommand(this);
        // The three renavigators are passed by position, so their order here must match the
        // command's parameter order.
        LoginCommand = new LoginStaffCommand(this, authenticator, allOrdersRenavigator, staffBankClockInRenavigator, cashierClockInRenavigator, messageStateManager, windowStateManager, slipService, syncDataService, responseHandler);
        // This is started last because the load reads storeService, stationService, authenticator
        // and the state managers assigned above. It is not awaited, so the constructor returns
        // before any data arrives.
        Initialization = InitializeAsync();
    }
    public static StaffLoginViewModel CreateInstance(
     IStoreService storeService,
    IWindowStateManager windowStateManager,
    IAuthenticator authenticator,
    IRenavigator menuRenavigator,
        IRenavigator staffBankClockInRenavigator,
        IRenavigator clockInRenavigator,
        IOptionsMonitor<AppSettings> appSettings,
        IMessageStateManager messageStateManager,
        ISlipHttpService slipService,
        ISyncDataService syncDataService,
        IStationService stationService,
        IResponseHandler responseHandler)
    {
        // Arguments are positional: menuRenavigator fills the allOrdersRenavigator slot and
        // clockInRenavigator fills the cashierClockInRenavigator slot.
        var viewModel = new StaffLoginViewModel(storeService, windowStateManager, authenticator, menuRenavigator, staffBankClockInRenavigator, clockInRenavigator, appSettings, messageStateManager, slipService, syncDataService, stationService, responseHandler);
        return viewModel;
    }
    private async Task InitializeAsync()
    {
        await LoadStoreAdditionalInfo();
    }
    private async Task LoadStoreAdditionalInfo()
    {
        // This runs first so that authenticator.StationInfo is filled from the activated station
        // before it is sent to the store lookup. If no station is activated, it may still be null
        // here.
        await GetStationInfo();
        
        var response = await storeService.GetStoreAdditionalInfo(authenticator.StationInfo);       

        if (response.status)
        {
            string imagesUrl;
            // A store-supplied logo name is joined straight onto the store image folder with no
            // separator added; for example, folder "img/" and logo "a.png" give "img/a.png".
            if (response.data != null && !string.IsNullOrEmpty(response.data.logo))
            {
                imagesUrl = storeService.GetImageFolder();
                response.data.logo = imagesUrl + response.data.logo;                
                isDefaultLogo = false;
                isUserLogo = true;
            }
            else
            {
                // A successful response with no data still gets an object, so the default logo
                // path and the later name and about reads have a target.
                if (response.data == null) response.data = new Domain.Common.ViewModels.StoreAdditionalInfoViewModel();
                imagesUrl = storeService.GetDefaultImageFolder();
                response.data.logo = imagesUrl + appSettings.CurrentValue.storeDefaultLogoImage;
                isDefaultLogo = true;
                isUserLogo = false;
            }

            Logo = response.data.logo;          
            About = response.data.about;
            windowStateManager.StoreName = response.data.name;
            // Copies the store name onto the station record so later users of the authenticator
            // see it. The guard is needed because StationInfo stays null when no station is
            // activated.
            if (authenticator != null && authenticator.StationInfo != null)
            {
                authenticator.StationInfo.StoreName = windowStateManager.StoreName;
            }

            // Cleared on success so an error flag set by an earlier failed load does not remain.
            messageStateManager.HasError = false;
        }
        else
        {
            // On failure, Logo, About, the logo flags and the store name keep their previous
            // values.
            messageStateManager.HasError = true;
            messageStateManager.MessageQueue.Enqueue("Unable to fetch Store Details");
        }
    }
    public override void Dispose() {
        base.Dispose();
    }
    private async Task GetStationInfo()
    {
        var activatedStation = await stationService.GetActivatedStation();
        if (activatedStation != null)
        {
            // Builds a window title such as "Till (Server) Front" for module Till, isServer true
            // and name Front; any isServer value other than true shows "Client".
            windowStateManager.StationName = $"{activatedStation.ModuleName} ({(activatedStation.isServer == true ? "Server" : "Client")}) {activatedStation.Name}";
            // An existing station record with a non-blank syncId is kept as it is; only a missing
            // record or a blank syncId is rebuilt from the activated station.
            if (authenticator.StationInfo == null || String.IsNullOrWhiteSpace(authenticator.StationInfo.syncId))
            {
                authenticator.StationInfo = new Domain.Common.Models.ModuleStation
                {
                    id = activatedStation.Id,
                    syncId = activatedStation.SyncId,
                    name = activatedStation.Name,
                    StoreId = activatedStation.StoreId,
                    StoreSyncId = activatedStation.StoreSyncId,
                    PosModuleId = activatedStation.PosModuleId,
                    deviceId = activatedStation.UDID,
                    ipAddress = activatedStation.IP,
                    ServerIP = activatedStation.serverIP,
                    ServerUDID = activatedStation.ServerUDID,
                    isServer = activatedStation.isServer
                };
            }
        }
    }
}
