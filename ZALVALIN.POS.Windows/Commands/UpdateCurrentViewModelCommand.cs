/*
 * Switches the main screen. It builds a new view model from the factory for the ViewType passed as
 * the parameter and assigns it as the navigator's current view model.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands
{
    public class UpdateCurrentViewModelCommand : BaseCommand
    {
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;

        public UpdateCurrentViewModelCommand(INavigator navigator, IViewModelFactory viewModelFactory)
        {
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
        }

        public override void Execute(object parameter)
        {
            // Any parameter that is not a ViewType is ignored, and the current screen stays.
            if (parameter is ViewType viewType)
            {
                navigator.CurrentViewModel = viewModelFactory.CreateViewModel(viewType);
            }
        }
    }
}
