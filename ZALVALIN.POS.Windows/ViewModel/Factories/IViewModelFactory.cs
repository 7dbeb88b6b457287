/*
 * Two ways to build a view model from a view type.
 */
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.ViewModel.Factories
{
    public interface IViewModelFactory
    {
        BaseViewModel CreateViewModel(ViewType viewType);
        BaseViewModel CreateChildViewModel(ViewType viewType);
    }
}
