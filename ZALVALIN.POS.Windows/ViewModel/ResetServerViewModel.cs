/*
 * Asks the station service to reset the server and, when that succeeds, goes back to the PIN
 * screen. The command wraps ResetServer in an async lambda, and a spinner covers the call. A false
 * result leaves the user on this screen with no navigation.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The Desktop API does not answer at the stored address: reset the server (server station) or the server address (client station)
    /// </summary>
    public class ResetServerViewModel : BaseViewModel
    {
        private readonly IStationService stationService;
        private readonly IRenavigator pinRenavigator;

        public ICommand ResetServerCommand { get; }

        public ResetServerViewModel(IRenavigator pinRenavigator, IStationService stationService, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.stationService = stationService;
            this.pinRenavigator = pinRenavigator;
            ResetServerCommand = new RelayCommand(async parameter => await ResetServer());
        }

        private async Task ResetServer()
        {
            windowStateManager.ShowSpinner();
            bool isReset = await stationService.ReSetServer();
            // The spinner is hidden before the result is checked, so it goes away on both
            // outcomes.
            windowStateManager.HideSpinner();
            if (isReset)
            {
                pinRenavigator.Renavigate();
            }
        }
    }
}
