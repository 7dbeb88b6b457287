/*
 * Switches the menu item area between its app, grid and list layouts. A DisplayType parameter is
 * stored on the view model, and a matching child view model is requested from the factory and set
 * as the current item view. A parameter of any other type is ignored.
 */
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemViewChangeCommand : BaseCommand
    {
        private readonly MenuItemViewModel menuItemViewModel;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IMenuStore menuStateManager;

        public MenuItemViewChangeCommand(MenuItemViewModel menuItemViewModel, IViewModelFactory viewModelFactory, IWindowStateManager windowStateManager, IMenuStore menuStateManager) : base(windowStateManager)
        {
            this.menuItemViewModel = menuItemViewModel;
            this.viewModelFactory = viewModelFactory;
            this.menuStateManager = menuStateManager;
        }
        public override void Execute(object parameter)
        {
            if (parameter is DisplayType)
            {
                DisplayType displayType = (DisplayType)parameter;
                // Stored before the switch, so a DisplayType value outside the three cases still
                // updates displayType while leaving CurrentItemView unchanged.
                menuItemViewModel.displayType = displayType;
                switch (displayType)
                {
                    case DisplayType.App:
                        {
                            // The factory is called on each change, and what it returns replaces
                            // the current item view.
                            menuItemViewModel.CurrentItemView = viewModelFactory.CreateChildViewModel(ViewType.MenuItemAppView);
                            break;
                        }
                    case DisplayType.Grid:
                        {
                            menuItemViewModel.CurrentItemView = viewModelFactory.CreateChildViewModel(ViewType.MenuItemGridView);
                            break;
                        }
                    case DisplayType.List:
                        {
                            menuItemViewModel.CurrentItemView = viewModelFactory.CreateChildViewModel(ViewType.MenuItemListView);
                            break;
                        }

                }
            }
        }
    }
}
