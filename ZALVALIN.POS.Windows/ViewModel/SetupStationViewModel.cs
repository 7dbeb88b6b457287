/*
 * Loads the stations open to the signed-in user so one can be chosen during station setup. The
 * constructor starts InitializeAsync and keeps its task in Initialization. A spinner covers the
 * fetch; then Stations is filled from a successful response, or else an error message is shown.
 * SetupStationSelectCommand works on this view model, and SetupStationCommand also gets the PIN
 * renavigator and station service for the setup step itself.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class SetupStationViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IStoreService storeService;
        private readonly IAuthenticator authenticator;

        public Task Initialization { get; private set; }

        private ObservableCollection<ModuleStation> _Stations;
        /// <summary>
        /// Stays null until a fetch succeeds, and remains null after a failed one.
        /// </summary>
        public ObservableCollection<ModuleStation> Stations { get => _Stations; set { _Stations = value; NotifyPropertyChanged(nameof(Stations)); } }

        public ICommand SetupStationSelectCommand { get; }
        public ICommand SetupStationCommand { get; }

        public SetupStationViewModel(IStoreService storeService, IAuthenticator authenticator, IWindowStateManager windowStateManager,
            IRenavigator pinRenavigator, IMessageStateManager messageStateManager, IStationService stationService)
        {
            this.storeService = storeService;
            this.authenticator = authenticator;
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            SetupStationSelectCommand = new SetupStationSelectCommand(this);
            SetupStationCommand = new SetupStationCommand(this, pinRenavigator, authenticator, messageStateManager, windowStateManager, stationService);
            Initialization = InitializeAsync();
        }

        private async Task InitializeAsync()
        {
            // The spinner is hidden before the response is checked, so it is cleared on both
            // outcomes.
            windowStateManager.ShowSpinner();
            var response = await storeService.GetStations(authenticator.CurrentUser);
            windowStateManager.HideSpinner();
            // Success needs a response, a true status and non-null data. An empty data list still
            // counts and gives an empty Stations.
            if (response != null && response.status && response.data != null)
            {
                Stations = new ObservableCollection<ModuleStation>(response.data);
            }
            else
            {
                // Shows the server's message when there is one; the fixed text is used when the
                // response or its message is null.
                messageStateManager.ShowError(response?.message ?? "Unable to fetch stations");
            }
        }
    }
}
