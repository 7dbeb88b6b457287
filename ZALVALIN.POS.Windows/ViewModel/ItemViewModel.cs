/*
 * Abstract base for views that list menu items: MenuItems is the menu store's own collection, so
 * items the store adds or removes appear here without copying. The select command receives this
 * view model along with the menu service, app state, order store resolver and menu store.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The menu items of the selected group or search, shown as app, grid or list
    /// </summary>
    public abstract class ItemViewModel : BaseViewModel
    {
        public ObservableCollection<MenuItem> MenuItems { get; }

        public ICommand MenuItemSelectCommand { get; }

        protected ItemViewModel(IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IMenuStore menuStateManager,
            IMenuHttpService menuService, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager)
        {
            this.windowStateManager = windowStateManager;
            // The same instance as the store's, not a copy, and the getter-only property never
            // replaces it.
            MenuItems = menuStateManager.MenuItems;
            MenuItemSelectCommand = new MenuItemSelectCommand(this, menuService, appStateManager, orderStateManagerResolver, menuStateManager);
        }
    }
}
