/*
 * Passes the selected station and the server station from the setup view model to the station
 * service, and renavigates when the service reports success.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SetupStationCommand : BaseAsyncCommand
    {
        private readonly SetupStationViewModel viewModel;
        private readonly Services.Interfaces.IStationService stationService;

        public SetupStationCommand(SetupStationViewModel viewModel,
            IRenavigator renavigator,
            Stores.IAuthenticator authenticator,
            Stores.IMessageStateManager messageStateManager,
            Stores.IWindowStateManager windowStateManager,
            Services.Interfaces.IStationService stationService) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.stationService = stationService;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public async override Task ExecuteAsync()
        {
            // SingleOrDefault yields null when no station matches and throws when more than one is
            // selected or marked as server; null is passed on to SetUpStation unchanged.
            ModuleStation? selectedStation = viewModel.Stations.Where(x => x.IsSelected).SingleOrDefault();
            ModuleStation? serverStation = viewModel.Stations.Where(x => x.isServer).SingleOrDefault();
            bool isStationSeup = await stationService.SetUpStation(selectedStation, serverStation);
            // On failure nothing is shown here and the view stays where it is.
            if (isStationSeup)
            {
                renavigator.Renavigate();
            }
        }
    }
}
