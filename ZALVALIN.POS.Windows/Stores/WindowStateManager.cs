/*
 * Holds the shell's shared UI state for a WPF point-of-sale window and drives its modal dialogs
 * and background timers. Most properties (window state, dialog flags, station and store names,
 * order and sync notices) raise a plain Action event on every set, and some also raise
 * PropertyChanged, so listeners are told even when the value did not change. Most dialog helpers
 * wrap MaterialDesign DialogHost calls in the UI dispatcher, keyed by host identifier, and check
 * whether a dialog is already open. Timed work (the auto-logout prompt, auto-logout, server reset
 * and sync polling) runs through the recursive task scheduler, each loop with its own
 * CancellationTokenSource.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.CustomControls;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;
using Microsoft.Extensions.Options;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Stores
{
    public class WindowStateManager : ObservableObject, IWindowStateManager
    {
        private readonly AppSettings appSettings;
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IRecursiveTaskScheduler recursiveTaskScheduler;
        private readonly ISyncDataService syncDataService;
        /// <summary>
        /// Replaced on every ScheduleShowAutoLogout after the previous source is cancelled, so at
        /// most one prompt loop started through that method is live.
        /// </summary>
        private CancellationTokenSource showAutoLogoutCancellationToken;
        private const int showAutoLogoutSeconds = 30;
        private CancellationTokenSource autoLogoutCancellationToken;
        private CancellationTokenSource autoResetServerCancellationToken;
        private CancellationTokenSource syncDataCancellationToken;
        private const int syncDataSeconds = 10;
        /// <summary>
        /// 0 when no sync poll is in progress, 1 while one is. It is changed only through
        /// Interlocked.Exchange so overlapping timer ticks can claim it atomically.
        /// </summary>
        private int syncDataRunning;

        /// <summary>
        /// These are base periods; the schedulers below add one second, so server reset runs every
        /// 11 seconds and auto-logout every 61.
        /// </summary>
        public int AutoResetServerSeconds { get;  } = 10;
        public int AutoLogoutSeconds { get; } = 60;

        public WindowStateManager(INavigator navigator,
                               IViewModelFactory viewModelFactory,
                               IRecursiveTaskScheduler recursiveTaskScheduler,
                               ISyncDataService syncDataService,
                               IOptionsMonitor<AppSettings> appsettings)
        {
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
            this.recursiveTaskScheduler = recursiveTaskScheduler;
            this.syncDataService = syncDataService;
            WindowMaximizeCommand = new WindowMaximizedCommand(this);
            WindowMinimizeCommand = new WindowMinimizeCommand(this);
            // CurrentValue is read once here, so later changes to the monitored settings are not
            // seen by GetImageFolder.
            appSettings = appsettings.CurrentValue;
        }
        public string GetImageFolder()
        {
            // Derives the upload folder from the API base URL by replacing every "/api" with
            // "/Upload/", so "<base>/api" becomes "<base>/Upload/".
            return appSettings.cloudApiBaseUrl.Replace("/api", "/Upload/");
        }
        public ICommand WindowCloseCommand { get; set; }
        public ICommand WindowMinimizeCommand { get; set; }
        public ICommand WindowMaximizeCommand { get; set; }
        #region WindowState
        public event Action WindowStateChanged;
        private void OnWindowStateChanged()
        {
            WindowStateChanged?.Invoke();
        }
        private WindowState _WindowState;
        public WindowState WindowState
        {
            get
            {
                return _WindowState;
            }
            set
            {
                // Every set raises both PropertyChanged and WindowStateChanged with no equality
                // check, so assigning the same value still notifies.
                _WindowState = value;
                OnPropertyChanged(nameof(WindowState));
                OnWindowStateChanged();
            }
        }
        private Thickness _windowBorderThickness;
        public Thickness WindowBorderThickness
        {
            get
            {
                return _windowBorderThickness;
            }
            set
            {
                _windowBorderThickness = value;
                OnPropertyChanged(nameof(WindowBorderThickness));
                // Border thickness changes are reported through WindowStateChanged; there is no
                // separate event for them.
                OnWindowStateChanged();
            }
        }
        #endregion
        #region ShowDialog
        public event Action DailogStateChanged;
        private void OnDailogStateChanged()
        {
            DailogStateChanged?.Invoke();
        }
        private bool _showDialog;
        /// <summary>
        /// This flag only records state and notifies listeners; unlike the ShowDialog methods, it
        /// opens no dialog itself.
        /// </summary>
        public bool showDialog
        {
            get
            {
                return _showDialog;
            }
            set
            {
                _showDialog = value;
                OnPropertyChanged(nameof(showDialog));
                OnDailogStateChanged();
            }
        }
        /// <summary>
        /// Uses the default DialogHost rather than "dialogLoader" and completes only when that
        /// dialog is closed. It is not marshalled to the dispatcher, so it must be called on the UI
        /// thread.
        /// </summary>
        public async Task ShowSpinnerAsync()
        {
            await DialogHost.Show(new SpinnerDialog());
        }
        public void ShowSpinner()
        {
            // Invoke blocks the calling thread until the UI thread has run this, so a caller on a
            // background thread sees the spinner opened before returning. The open check keeps a
            // second dialog off the same host, and the task from Show is not awaited.
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (!DialogHost.IsDialogOpen("dialogLoader"))
                {
                    DialogHost.Show(new SpinnerDialog(), "dialogLoader");
                }
            });

        }
        public void HideSpinner()
        {

            Application.Current.Dispatcher.Invoke(() =>
            {
                // Closes whatever is open on "dialogLoader", whoever opened it; nothing happens
                // when the host is already closed.
                if (DialogHost.IsDialogOpen("dialogLoader"))
                {
                    DialogHost.Close("dialogLoader");
                }
            });
        }
        public void ShowDialog(string Identifier)
        {

            Application.Current.Dispatcher.Invoke(() =>
            {
                if (!DialogHost.IsDialogOpen(Identifier))
                {
                    // Shows the spinner content on the named host rather than on the loader host.
                    DialogHost.Show(new SpinnerDialog(), Identifier);
                }
            });

        }
        public void ShowDialog(UserControl view, string Identifier)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (!DialogHost.IsDialogOpen(Identifier))
                {
                    // A null view leaves the host closed, and when the host is already open the
                    // new view is dropped.
                    if (view != null)
                    {
                        DialogHost.Show(view as UserControl, Identifier);
                    }
                }
            });
        }
        public void HideDialog(string Identifier)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (DialogHost.IsDialogOpen(Identifier))
                {
                    DialogHost.Close(Identifier);
                }
            });
        }
        #endregion
        #region DataDialog
        public event Action DataDialogStateChanged;
        private void OnDataDialogStateChanged()
        {
            DataDialogStateChanged?.Invoke();
        }
        private bool _showDataDialog;
        public bool showDataDialog
        {
            get
            {
                return _showDataDialog;
            }
            set
            {
                _showDataDialog = value;
                OnPropertyChanged(nameof(showDataDialog));
                OnDataDialogStateChanged();
            }
        }
        public event Action CloseOnClickAwayDataDialogChanged;
        private void OnCloseOnClickAwayDataDialogChanged()
        {
            CloseOnClickAwayDataDialogChanged?.Invoke();
        }
        private bool _CloseOnClickAwayDataDialog;
        public bool CloseOnClickAwayDataDialog
        {
            get
            {
                return _CloseOnClickAwayDataDialog;
            }
            set
            {
                _CloseOnClickAwayDataDialog = value;
                OnPropertyChanged(nameof(CloseOnClickAwayDataDialog));
                OnCloseOnClickAwayDataDialogChanged();
            }
        }
        #endregion
        #region Check for not printed orders
        public event Action OrderNotPrintChanged;
        private void OnOrderNotPrintChanged()
        {
            OrderNotPrintChanged?.Invoke();
        }
        private bool _OrderNotPrint;
        public bool OrderNotPrint
        {
            get
            {
                return _OrderNotPrint;
            }
            set
            {
                // Raises only OrderNotPrintChanged, not PropertyChanged, so consumers must
                // subscribe to the event rather than bind to the property.
                _OrderNotPrint = value;
                OnOrderNotPrintChanged();
            }
        }
        #endregion
        #region Check for not synced orders
        public event Action OrderNotSyncChanged;
        private void OnOrderNotSyncChanged()
        {
            OrderNotSyncChanged?.Invoke();
        }
        private bool _OrderNotSync;
        public bool OrderNotSync
        {
            get
            {
                return _OrderNotSync;
            }
            set
            {
                // Like OrderNotPrint, only the plain event is raised.
                _OrderNotSync = value;
                OnOrderNotSyncChanged();
            }
        }
        #endregion
        public event Action StationNameChanged;
        private void OnStationNameChanged()
        {
            StationNameChanged?.Invoke();
        }
        /// <summary>
        /// Plain auto-property with no change notification. NetworkUtility.GetNetworkStatus reads
        /// it as its connectivity answer.
        /// </summary>
        public bool IsConnectedToInternet { get; set; }
        private string _StationName;
        public string StationName
        {
            get
            {
                return _StationName;
            }
            set
            {
                _StationName = value;
                OnPropertyChanged(nameof(StationName));
                OnStationNameChanged();
            }
        }
        public event Action StoreNameChanged;
        private void OnStoreNameChanged()
        {
            StoreNameChanged?.Invoke();
        }
        private string _StoreName;
        public string StoreName
        {
            get
            {
                return _StoreName;
            }
            set
            {
                _StoreName = value;
                OnPropertyChanged(nameof(StoreName));
                OnStoreNameChanged();
            }
        }

        #region Logout App
        public void ScheduleShowAutoLogout()
        {
            // Cancelling first stops any earlier prompt loop; then a new source and loop replace
            // it, checking every 30 seconds.
            UnScheduleShowAutoLogout();
            showAutoLogoutCancellationToken = new CancellationTokenSource();
            recursiveTaskScheduler.RunPeriodicAsync(ShowAutoLogout, showAutoLogoutSeconds, showAutoLogoutCancellationToken.Token);
        }

        private void ShowAutoLogout()
        {
            // Called from the scheduler's thread-pool loop, so all UI work below is dispatched.
            // The prompt appears only while the current view is order details or all orders;
            // otherwise the tick does nothing.
            if (IsAutoLogoutParentScreen())
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.AutoLogoutView);

                    // If the factory's view model is not an AutoLogoutViewModel, the as-cast
                    // leaves DataContext null.
                    var view = new AutoLogoutView { DataContext = navigator.DialogViewModel as AutoLogoutViewModel };
                    // Any open data dialog is closed first. The prompt loop is then cancelled so
                    // the prompt shows once until ScheduleShowAutoLogout runs again; that
                    // cancellation ends the loop at its next timer wait.
                    HideDialog("dialogData");
                    UnScheduleShowAutoLogout();
                    ShowDialog(view, "dialogAutoLogout");
                });
            }
        }
        private bool IsAutoLogoutParentScreen()
        {
            return navigator.CurrentViewModel is OrderDetailsViewModel || navigator.CurrentViewModel is AllOrdersViewModel;
        }

        public void UnScheduleShowAutoLogout()
        {
            showAutoLogoutCancellationToken?.Cancel();
        }

        public void ScheduleAutoLogout(Func<Task> AutoLogout)
        {
            // The callback runs inside an async lambda passed as an Action, so the scheduler's
            // loop does not wait for it to finish. With AutoLogoutSeconds = 60 the first call
            // comes about 61 seconds after scheduling. CancelAutoLogout stops the loop.
            autoLogoutCancellationToken = new CancellationTokenSource();
            recursiveTaskScheduler.RunPeriodicAsync(async () =>
            {
                await AutoLogout.Invoke();
            }, AutoLogoutSeconds + 1, autoLogoutCancellationToken.Token);
        }
        public void ScheduleAutoResetServer(Func<Task> AutoResetServer)
        {
            // Same pattern as ScheduleAutoLogout, with an 11-second period (AutoResetServerSeconds
            // + 1).
            autoResetServerCancellationToken = new CancellationTokenSource();
            recursiveTaskScheduler.RunPeriodicAsync(async () =>
            {
                await AutoResetServer.Invoke();
            }, AutoResetServerSeconds + 1, autoResetServerCancellationToken.Token);
        }
        public void CancelAutoLogout()
        {
            autoLogoutCancellationToken?.Cancel();
        }

        #endregion

        #region Sync Data Notification
        public void ScheduleSyncDataNotification()
        {
            syncDataCancellationToken = new CancellationTokenSource();
            recursiveTaskScheduler.RunPeriodicAsync(async () =>
            {
                // Exchange returns the old value. A 1 means an earlier poll is still awaiting the
                // sync service, because the async lambda hands control back to the timer at its
                // first await, so this tick is skipped instead of starting a second poll.
                if (Interlocked.Exchange(ref syncDataRunning, 1) == 1)
                {
                    return;
                }
                try
                {
                    await ShowSyncDataNotification();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Exceptions from the poll are swallowed above. Releasing the flag in finally
                    // lets the next tick poll again even after a failure.
                    Interlocked.Exchange(ref syncDataRunning, 0);
                }
            }, syncDataSeconds + 1, syncDataCancellationToken.Token);
        }
        private async ValueTask ShowSyncDataNotification()
        {
            // When the cloud returns no sync details, the notice is cleared and any locally stored
            // sync details are removed; any cloud details set the notice. The setter fires
            // SyncDataNotificationChanged on every poll, changed or not.
            SyncDetails syncDetailsCloud = await syncDataService.GetSyncDetailsFromCloud();
            if (syncDetailsCloud == null)
            {
                IsSyncDataNotification = false;
                SyncDetails syncDetails = await syncDataService.GetSyncDetails();
                if (syncDetails != null)
                {
                    await syncDataService.RemoveSyncDetails();
                }

            }
            else
            {
                IsSyncDataNotification = true;
            }
        }

        /// <summary>
        /// Ends the poll loop at its next timer wait; a poll already in progress still runs to
        /// completion.
        /// </summary>
        public void CancelSyncDataNotification()
        {
            syncDataCancellationToken?.Cancel();
        }
        private bool _IsSyncDataNotification;
        public bool IsSyncDataNotification
        {
            get
            {
                return _IsSyncDataNotification;
            }
            set
            {
                _IsSyncDataNotification = value;
                OnSyncDataNotificationChanged();
            }
        }
        public event Action SyncDataNotificationChanged;
        private void OnSyncDataNotificationChanged()
        {
            SyncDataNotificationChanged?.Invoke();
        }

        #endregion

        #region Message Box
        public event Action ShowMessageBoxChanged;
        private void OnShowMessageBoxChanged()
        {
            ShowMessageBoxChanged?.Invoke();
        }
        private bool _ShowMessageBox;
        public bool ShowMessageBox
        {
            get
            {
                return _ShowMessageBox;
            }
            set
            {
                // Like the order flags, the setter raises only ShowMessageBoxChanged.
                _ShowMessageBox = value;
                OnShowMessageBoxChanged();
            }
        }

        #endregion

    }
}
