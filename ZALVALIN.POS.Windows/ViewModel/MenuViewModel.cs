/*
 * Composes the order entry screen from two child view models made by the factory: the menu items
 * view and an order view chosen by the app's current order type. DineIn, TakeAway and Delivery map
 * to their own views, and any other order type falls to the drive-thru view. Both children are
 * fixed at construction and are disposed with this view model.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Order entry: the menu (groups, items, pizza toppings) beside the order of the current order type
    /// </summary>
    public class MenuViewModel : BaseViewModel
    {
        public BaseViewModel MenuItemView { get; }
        public BaseViewModel OrderView { get; }

        public MenuViewModel(IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IAppStateManager appStateManager)
        {
            this.windowStateManager = windowStateManager;
            MenuItemView = viewModelFactory.CreateChildViewModel(ViewType.MenuItemView);
            // The order type is read once here, so a later change of the app's order type does not
            // swap this child view.
            OrderView = viewModelFactory.CreateChildViewModel(appStateManager.OrderType switch
            {
                enumOrderType.DineIn => ViewType.DineInOrderView,
                enumOrderType.TakeAway => ViewType.TakeAwayOrderView,
                enumOrderType.Delivery => ViewType.DeliveryOrderView,
                _ => ViewType.DriveThruOrderView
            });
        }

        public static MenuViewModel CreateInstance(IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IAppStateManager appStateManager)
        {
            return new MenuViewModel(windowStateManager, navigator, viewModelFactory, appStateManager);
        }

        public override void Dispose()
        {
            // The null checks allow for the factory returning null for a view type.
            MenuItemView?.Dispose();
            OrderView?.Dispose();
            base.Dispose();
        }
    }
}
