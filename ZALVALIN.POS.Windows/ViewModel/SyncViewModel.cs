/*
 * Lists the cloud updates waiting for this store and lets staff pull them down. The constructor
 * starts InitializeAsync at once and exposes it as Initialization, so the view can await the first
 * load. The Sync command runs the station sync behind a spinner. On success it clears the sync
 * notice, logs the user out and returns to the PIN screen; on failure it leaves the session as it
 * is and shows an error.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The cloud's updates for this store; Sync downloads them to the Desktop API, then the staff signs in again
    /// </summary>
    public class SyncViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly ISyncDataService syncDataService;
        private readonly IAuthenticator authenticator;
        private readonly IRenavigator pinRenavigator;

        public Task Initialization { get; private set; }

        private ObservableCollection<CloudUpdatesEntity> _CloudUpdates;
        public ObservableCollection<CloudUpdatesEntity> CloudUpdates { get => _CloudUpdates; set { _CloudUpdates = value; NotifyPropertyChanged(nameof(CloudUpdates)); } }

        public ICommand SyncCommand { get; }
        public ICommand BackToAllOrdersCommand { get; }

        public SyncViewModel(ISyncDataService syncDataService, IAuthenticator authenticator, IWindowStateManager windowStateManager, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IOrderService orderService, IAppStateManager appStateManager,
            IRenavigator allOrdersRenavigator, IRenavigator resetServerRenavigator)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.syncDataService = syncDataService;
            this.authenticator = authenticator;
            this.pinRenavigator = pinRenavigator;
            SyncCommand = new RelayCommand(async parameter => await Sync());
            BackToAllOrdersCommand = new BackToAllOrdersCommand(allOrdersRenavigator);
            Initialization = InitializeAsync();
        }

        private async Task InitializeAsync()
        {
            // A null result from GetCloudUpdates becomes an empty collection, so the bound list is
            // never null after initialization.
            CloudUpdates = new ObservableCollection<CloudUpdatesEntity>(await syncDataService.GetCloudUpdates() ?? new List<CloudUpdatesEntity>());
        }

        private async Task Sync()
        {
            windowStateManager.ShowSpinner();
            var response = await syncDataService.SyncStation();
            // The spinner is hidden as soon as the call returns, before the result is checked, so
            // it closes on both success and failure.
            windowStateManager.HideSpinner();
            // Success needs a non-null response with status true; a null response falls to the
            // error branch.
            if (response != null && response.status)
            {
                messageStateManager.ShowSuccess(response.message);
                windowStateManager.ShowMessageBox = false;
                windowStateManager.CancelSyncDataNotification();
                // Logout is awaited before renavigating, so the PIN screen opens only after the
                // old session has ended.
                await authenticator.LogOut();
                pinRenavigator.Renavigate();
            }
            else
            {
                // A null response, or one whose message is null, shows the fixed fallback text.
                messageStateManager.ShowError(response?.message ?? "Unable to sync the store data");
            }
        }
    }
}
