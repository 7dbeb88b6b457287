/*
 * Binds a navigator to a factory delegate, so that each Renavigate call builds a fresh TViewModel
 * and makes it the navigator's current view model.
 */
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Navigators
{
    public class ViewModelRenavigator<TViewModel> : IRenavigator where TViewModel : BaseViewModel
    {
        private readonly INavigator navigator;
        private readonly BaseViewModel.CreateViewModel<TViewModel> createViewModel;

        public ViewModelRenavigator(
            INavigator navigator,
            BaseViewModel.CreateViewModel<TViewModel> createViewModel
            )
        {
            this.navigator = navigator;
            this.createViewModel = createViewModel;
        }

        public void Renavigate()
        {
            // The factory is called on every Renavigate, so no view model instance is kept by this
            // class.
            navigator.CurrentViewModel = createViewModel();
        }
    }
}
