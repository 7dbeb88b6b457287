/*
 * Serves as the main window's shell view model. The constructor subscribes to change events on the
 * navigator, authenticator, window-state manager and message-state manager, and small handlers
 * copy the new values into bindable properties and raise change notifications. The constructor
 * also starts an asynchronous station check that picks the first screen through
 * UpdateCurrentViewModelCommand. Network availability comes from the static NetworkChange event
 * and is reported through the shared snackbar queue. Dispose removes each subscription the
 * constructor made, so the instance must be disposed when the shell goes away.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class LayoutViewModel : BaseViewModel, IAsyncInitialization
    {
        #region Dependency
        private readonly IAuthenticator authenticator;
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IStationService stationService;
        #endregion

        #region Constructor        
        /// <summary>
        /// Wires every dependency, creates the commands, sets the initial window state and starts
        /// the station check; LayoutViewModel.CreateInstance forwards its arguments here unchanged.
        /// </summary>
        public LayoutViewModel(IAuthenticator authenticator,
            INavigator navigator,
            IWindowStateManager windowStateManager,
            IViewModelFactory factory,
            IMessageStateManager messageStateManager,
            IStationService stationService,
            IRenavigator orderNotSyncRenavigator,
            IRenavigator orderNotPrintRenavigator,
            IOrderService orderService,
            IResponseHandler responseHandler)
        {
            this.authenticator = authenticator;
            this.navigator = navigator;
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            MessageQueue = messageStateManager.MessageQueue;
            this.stationService = stationService;
            viewModelFactory = factory;
            // These subscriptions make the manager and navigator objects hold delegates to this
            // instance, which is why Dispose must remove each one.
            navigator.CurrentViewModelChanged += OnCurrentViewModelChanged;
            navigator.DialogViewModelChanged += OnDialogViewModelChanged;
            authenticator.StaffStateChanged += OnCurrentAccountChanged;
            windowStateManager.WindowStateChanged += OnWindowStateChanged;

            windowStateManager.StationNameChanged += OnStationNameChanged;
            windowStateManager.StoreNameChanged += OnStoreNameChanged;
            
            windowStateManager.DailogStateChanged += OnDailogStateChanged;
            messageStateManager.MessageStateChanged += OnMessageStateChanged;
            windowStateManager.DataDialogStateChanged += OnDataDialogStateChanged;
            windowStateManager.CloseOnClickAwayDataDialogChanged += OnCloseOnClickAwayDataDialogChanged;

            windowStateManager.OrderNotPrintChanged += OnOrderNotPrintChanged;
            windowStateManager.OrderNotSyncChanged += OnOrderNotSyncChanged;
            windowStateManager.ShowMessageBoxChanged += OnShowMessageBoxChanged;
            // NetworkChange.NetworkAvailabilityChanged is a static event, so its delegate keeps
            // this instance reachable for the process lifetime until Dispose unsubscribes it.
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;

            // Both the station check and outside callers switch screens through this command,
            // which uses the navigator and factory passed in.
            UpdateCurrentViewModelCommand = new UpdateCurrentViewModelCommand(navigator, factory);
            windowStateManager.WindowState = WindowState.Maximized;
            windowStateManager.WindowBorderThickness = new Thickness(5);
            // Goes through the notifying setter, so bindings start with click-away closing turned
            // off.
            CloseOnClickAwayDataDialog = false;
            OrderNotPrintViewCommand = new OrderNotPrintViewCommand(windowStateManager, messageStateManager, authenticator, orderNotPrintRenavigator);
            OrderNotSyncViewCommand = new OrderNotSyncViewCommand(windowStateManager, messageStateManager, authenticator, orderNotSyncRenavigator);
            // The confirmation box receives a DirectLogoutCommand as the action to run after the
            // user confirms closing the application.
            ConfirmationBoxOpenCommand = new ConfirmationBoxOpenCommand(this, windowStateManager, viewModelFactory, navigator, "Close Application", " Are You Sure you want to close the application?", new DirectLogoutCommand(authenticator, orderService, windowStateManager, responseHandler));
            windowStateManager.StoreName = "RENRORIX RESTAURANT POS";
            // InitializeAsync runs synchronously up to its first await that does not complete at
            // once, and any exception it throws is stored in this task rather than raised from the
            // constructor; callers that need the first screen chosen should await Initialization.
            Initialization = InitializeAsync();
            // Only a snapshot taken at construction; later changes arrive through
            // OnNetworkAvailabilityChanged, which updates both the manager and the local property.
            windowStateManager.IsConnectedToInternet = NetworkInterface.GetIsNetworkAvailable();
            IsConnectedToInternet = windowStateManager.IsConnectedToInternet;
        }
        #endregion
        #region Object Factory
        public static LayoutViewModel CreateInstance(IAuthenticator authenticator,
            INavigator navigator,
            IWindowStateManager windowStateManager,
            IViewModelFactory factory,
            IMessageStateManager messageStateManager,
            IStationService stationService,
            IRenavigator orderNotSyncRenavigator,
            IRenavigator orderNotPrintRenavigator,
            IOrderService orderService,
            IResponseHandler responseHandler)
        {
            return new LayoutViewModel(authenticator, navigator, windowStateManager, factory, messageStateManager, stationService, orderNotSyncRenavigator, orderNotPrintRenavigator, orderService, responseHandler);
        }
        #endregion
        #region Generic
        public Task Initialization { get; private set; }
        public bool IsLoggedIn { get => authenticator.IsStaffLoggedIn; }
        /// <summary>
        /// With no current staff the null-conditional gives a null LevelId, and the lifted
        /// comparison null &lt;= 2 is false, so the buttons are hidden; LevelId 2 gives true and
        /// LevelId 3 gives false.
        /// </summary>
        public bool showWindowButtons { get => authenticator.CurrentStaff?.LevelId <= 2; }
        public BaseViewModel CurrentViewModel { get => navigator.CurrentViewModel; }
        public BaseViewModel CurrentChildViewModel { get => navigator.CurrentChildViewModel; }
        public BaseViewModel DialogViewModel { get => navigator.DialogViewModel; }
        /// <summary>
        /// Calls the factory on every read instead of caching, so each binding evaluation asks the
        /// factory for a view model again.
        /// </summary>
        public BaseViewModel accountViewModel { get => viewModelFactory.CreateViewModel(ViewType.AccountView); }
        public BaseViewModel messageViewModel { get => viewModelFactory.CreateViewModel(ViewType.MessageView); }
        public ICommand UpdateCurrentViewModelCommand { get; }
        /// <summary>
        /// Plain auto properties with no notification of their own; OnDailogStateChanged and
        /// OnDataDialogStateChanged set them and then raise the change explicitly.
        /// </summary>
        public bool showDialog { get; set; }
        public bool showDataDialog { get; set; }
        private bool _CloseOnClickAwayDataDialog;
        public bool CloseOnClickAwayDataDialog
        {
            get => _CloseOnClickAwayDataDialog;
            set { _CloseOnClickAwayDataDialog = value; NotifyPropertyChanged(nameof(CloseOnClickAwayDataDialog)); }
        }
        #endregion
        private string _StoreName;
        /// <summary>
        /// The setter does not notify, so OnStoreNameChanged raises the notification after
        /// assigning.
        /// </summary>
        public string StoreName { get => _StoreName; set { _StoreName = value; } }
        private string _StationInfo;
        public string StationInfo { get => _StationInfo; set { _StationInfo = value; } }

        private bool _OrderNotPrint;
        public bool OrderNotPrint { get => _OrderNotPrint; set { _OrderNotPrint = value; NotifyPropertyChanged(nameof(OrderNotPrint)); } }

        private bool _OrderNotSync;
        public bool OrderNotSync { get => _OrderNotSync; set { _OrderNotSync = value; NotifyPropertyChanged(nameof(OrderNotSync)); } }

        private bool _ShowMessageBox;
        public bool ShowMessageBox { get => _ShowMessageBox; set { _ShowMessageBox = value; NotifyPropertyChanged(nameof(ShowMessageBox)); } }
        public ICommand ConfirmationBoxOpenCommand { get; set; }
        public ICommand OrderNotSyncViewCommand { get; set; }
        public ICommand OrderNotPrintViewCommand { get; set; }
        public Thickness WindowBorderThickness { get => windowStateManager.WindowBorderThickness; }
        /// <summary>
        /// Captured once in the constructor from the message-state manager, so this property and
        /// the manager share one queue.
        /// </summary>
        public MaterialDesignThemes.Wpf.ISnackbarMessageQueue MessageQueue { get; }
        public bool HasError { get => messageStateManager.HasError; }

        #region Property Changed Event
        private void OnCurrentViewModelChanged()
        {
            NotifyPropertyChanged(nameof(CurrentViewModel));
        }
        private void OnWindowStateChanged()
        {
            NotifyPropertyChanged(nameof(WindowState));
            NotifyPropertyChanged(nameof(WindowBorderThickness));
        }
        private void OnStationNameChanged()
        {
            // Copies the manager's station name, then notifies by hand because the StationInfo
            // setter does not.
            StationInfo = windowStateManager.StationName;
            NotifyPropertyChanged(nameof(StationInfo));
        }
        private void OnStoreNameChanged()
        {

            StoreName = windowStateManager.StoreName;
            NotifyPropertyChanged(nameof(StoreName));
        }
        /// <summary>
        /// The queue reference itself does not change; notifying it and HasError makes bindings
        /// re-read the manager's current error state.
        /// </summary>
        private void OnMessageStateChanged()
        {
            NotifyPropertyChanged(nameof(MessageQueue));
            NotifyPropertyChanged(nameof(HasError));
        }
        private void OnDailogStateChanged()
        {
            showDialog = windowStateManager.showDialog;
            NotifyPropertyChanged(nameof(showDialog));
        }
        private void OnDialogViewModelChanged()
        {
            NotifyPropertyChanged(nameof(DialogViewModel));
        }
        private void OnDataDialogStateChanged()
        {
            showDataDialog = windowStateManager.showDataDialog;
            NotifyPropertyChanged(nameof(showDataDialog));
        }
        /// <summary>
        /// No explicit notification is needed here because the CloseOnClickAwayDataDialog setter
        /// raises it.
        /// </summary>
        private void OnCloseOnClickAwayDataDialogChanged()
        {
            CloseOnClickAwayDataDialog = windowStateManager.CloseOnClickAwayDataDialog;
        }
        private void OnOrderNotPrintChanged()
        {
            OrderNotPrint = windowStateManager.OrderNotPrint;
        }
        private void OnOrderNotSyncChanged()
        {
            OrderNotSync = windowStateManager.OrderNotSync;
        }
        private void OnShowMessageBoxChanged()
        {
            // The message box is shown only when the manager requests it and staff is logged in; a
            // request while nobody is logged in yields false.
            ShowMessageBox = windowStateManager.ShowMessageBox && authenticator.IsStaffLoggedIn;
        }
        #endregion

        private async Task InitializeAsync()
        {
            await CheckIsStationActivated();
        }
        private void OnCurrentAccountChanged()
        {
            NotifyPropertyChanged(nameof(IsLoggedIn));
            NotifyPropertyChanged(nameof(showWindowButtons));
        }
        /// <summary>
        /// Chooses the first screen: with no activated station the user goes to LoginView;
        /// otherwise the station is copied into the authenticator, the API address is pointed at
        /// the station's server IP, and the user goes to StaffLoginView.
        /// </summary>
        private async Task CheckIsStationActivated()
        {
            Station station = await stationService.GetActivatedStation();
            if (station == null)
            {
                UpdateCurrentViewModelCommand.Execute(ViewType.LoginView);
            }
            else
            {
                // Maps the stored Station onto the ModuleStation model kept by the authenticator;
                // serverIP fills ServerIP here and is also passed to UpdateAPIAddress below.
                authenticator.StationInfo = new Domain.Common.Models.ModuleStation()
                {
                    id = station.Id,
                    syncId = station.SyncId,
                    name = station.Name,
                    PosModuleId = station.PosModuleId,
                    deviceId = station.UDID,
                    StoreId = station.StoreId,
                    StoreSyncId = station.StoreSyncId,
                    ServerUDID = station.ServerUDID,
                    isServer = station.isServer,
                    ServerIP = station.serverIP,
                    ipAddress = station.IP
                };
                // Runs before the navigation call, so the service has the station's server address
                // by the time StaffLoginView is requested.
                stationService.UpdateAPIAddress(station.serverIP);
                UpdateCurrentViewModelCommand.Execute(ViewType.StaffLoginView);
            }
        }
        /// <summary>
        /// Removes the same fourteen handlers the constructor attached, including the static
        /// network event, before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            navigator.CurrentViewModelChanged -= OnCurrentViewModelChanged;
            navigator.DialogViewModelChanged -= OnDialogViewModelChanged;
            authenticator.StaffStateChanged -= OnCurrentAccountChanged;
            windowStateManager.WindowStateChanged -= OnWindowStateChanged;

            windowStateManager.DailogStateChanged -= OnDailogStateChanged;
            messageStateManager.MessageStateChanged -= OnMessageStateChanged;
            windowStateManager.DataDialogStateChanged -= OnDataDialogStateChanged;
            windowStateManager.CloseOnClickAwayDataDialogChanged -= OnCloseOnClickAwayDataDialogChanged;

            windowStateManager.OrderNotPrintChanged -= OnOrderNotPrintChanged;
            windowStateManager.OrderNotSyncChanged -= OnOrderNotSyncChanged;
            windowStateManager.ShowMessageBoxChanged -= OnShowMessageBoxChanged;

            windowStateManager.StationNameChanged -= OnStationNameChanged;
            windowStateManager.StoreNameChanged -= OnStoreNameChanged;
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            base.Dispose();
        }
        /// <summary>
        /// An auto property without its own notification; the network handler raises the change
        /// after setting it.
        /// </summary>
        public bool IsConnectedToInternet { get; set; }
        /// <summary>
        /// Writes the new state to the manager first and copies it back, so this property and the
        /// manager's flag stay equal.
        /// </summary>
        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs networkAvailability)
        {
            windowStateManager.IsConnectedToInternet = networkAvailability.IsAvailable;
            IsConnectedToInternet = windowStateManager.IsConnectedToInternet;
            NotifyPropertyChanged(nameof(IsConnectedToInternet));
            // A regained connection clears HasError and queues "Internet is Back"; a lost
            // connection sets HasError and queues "No Internet".
            if (networkAvailability.IsAvailable)
            {
                messageStateManager.HasError = false;
                messageStateManager.MessageQueue.Enqueue("Internet is Back");
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("No Internet");
            }
        }
    }
}
