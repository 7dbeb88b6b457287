/*
 * Loads the stores open to the signed-in user so one can be chosen during setup. Each returned
 * store is mapped into the windows Store model. The constructor starts InitializeAsync and keeps
 * its task in Initialization, and a spinner covers the fetch. Success fills Stores; failure shows
 * an error message. SetupStoreSelectCommand works on this view model, and SetupStoreCommand gets
 * the station setup renavigator that leads to the next setup step.
 */
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Model;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class SetupStoreViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IStoreService storeService;
        private readonly IAuthenticator authenticator;

        public Task Initialization { get; private set; }

        private ObservableCollection<Store> _Stores;
        /// <summary>
        /// Null until a fetch succeeds, and still null after a failed one.
        /// </summary>
        public ObservableCollection<Store> Stores { get => _Stores; set { _Stores = value; NotifyPropertyChanged(nameof(Stores)); } }

        public ICommand SetupStoreSelectCommand { get; }
        public ICommand SetupStoreCommand { get; }

        public SetupStoreViewModel(IStoreService storeService, IAuthenticator authenticator, IWindowStateManager windowStateManager,
            IRenavigator stationSetupRenavigator, IMessageStateManager messageStateManager)
        {
            this.storeService = storeService;
            this.authenticator = authenticator;
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            SetupStoreSelectCommand = new SetupStoreSelectCommand(this);
            SetupStoreCommand = new SetupStoreCommand(this, stationSetupRenavigator, authenticator, messageStateManager, windowStateManager);
            Initialization = InitializeAsync();
        }

        private async Task InitializeAsync()
        {
            windowStateManager.ShowSpinner();
            var response = await storeService.GetStores(authenticator.CurrentUser);
            windowStateManager.HideSpinner();
            // Success needs a response, a true status and non-null data; an empty list gives an
            // empty Stores.
            if (response != null && response.status && response.data != null)
            {
                // Only StoreId, name, Address and Phone are copied. The lowercase source field
                // name becomes Name on the Store.
                Stores = new ObservableCollection<Store>(response.data.Select(x => new Store { StoreId = x.StoreId, Name = x.name, Address = x.Address, Phone = x.Phone }));
            }
            else
            {
                // Shows the server's message, or the fixed text when the response or its message
                // is null.
                messageStateManager.ShowError(response?.message ?? "Unable to fetch stores");
            }
        }
    }
}
