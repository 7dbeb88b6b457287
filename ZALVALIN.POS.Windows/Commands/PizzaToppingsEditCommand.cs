/*
 * Chooses the menu child view when an item of an unsaved order is clicked. A customizable item
 * opens the pizza toppings view and becomes the store's current item. Any other item, or an
 * identifier with no match, shows the menu item view instead. The order store is resolved on each
 * call from the app's current order type.
 */
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Linq;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Commands;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PizzaToppingsEditCommand : BaseCommand
    {
        private readonly IAppStateManager appStateManager;
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        private IOrderStore orderStateManager;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IMenuStore menuStateManager;

        public PizzaToppingsEditCommand(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IViewModelFactory viewModelFactory, IMenuStore menuStateManager)
        {
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.appStateManager = appStateManager;
            this.viewModelFactory = viewModelFactory;
            this.menuStateManager = menuStateManager;
        }
        public override void Execute(object parameter)
        {
            // Resolved on each call, so the command follows whatever order type the app state
            // holds now.
            orderStateManager = (IOrderStore)orderStateManagerResolver(appStateManager.OrderType);
            // Acts only while the order is unsaved (id 0); for a saved order the command does
            // nothing.
            if (orderStateManager != null && orderStateManager.Order.id == 0)
            {
                // Only an int identifier is handled; any other parameter does nothing.
                if (parameter is int)
                {
                    // Takes the first item with a matching identifier, or null when none matches.
                    var item = orderStateManager.OrderItems.Where(x => x.identifier == (int)parameter).FirstOrDefault();
                    if(item != null && item.isCustomizable)
                    {
                        menuStateManager.CurrentMenuItemViewType = viewModelFactory.CreateChildViewModel(ViewType.PizzaToppingsView);
                        // The current item is set only for customizable items, so the toppings
                        // view edits this item.
                        orderStateManager.CurrentItem = item;
                    }
                    else
                    {
                        // An item that is not found or not customizable leaves CurrentItem
                        // unchanged.
                        menuStateManager.CurrentMenuItemViewType = viewModelFactory.CreateChildViewModel(ViewType.MenuItemAppView);
                    }
                }
            }
        }
    }
}
