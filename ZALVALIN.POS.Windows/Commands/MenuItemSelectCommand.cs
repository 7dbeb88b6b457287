/*
 * Starts adding a tapped menu item to the order for the current order type. ExecuteAsync resolves
 * the order store for the app's order type and finds the item in the view model's menu list. It
 * clears the store's current item and loads the item's taxes and sizes. An item with sizes becomes
 * the current item at zero price and opens the size dialog. Otherwise an item with modifiers gets
 * its unit price and opens the modifier dialog, and a plain item gets its unit price and is added
 * to the order at once.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemSelectCommand : BaseAsyncCommand<int>
    {
        private readonly ItemViewModel viewModel;
        private readonly IMenuHttpService menuService;
        /// <summary>
        /// This field is not readonly because each execution reassigns it from the resolver, so it
        /// follows the order type active at that moment.
        /// </summary>
        private IOrderStore orderStateManager;
        private readonly IMenuStore menuStateManager;
        protected readonly IAppStateManager appStateManager;
        /// <summary>
        /// Maps an order type to its order store; it is called with appStateManager.OrderType at
        /// the start of each run.
        /// </summary>
        protected readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        public MenuItemSelectCommand(
            ItemViewModel viewModel, IMenuHttpService menuService, IAppStateManager appStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IMenuStore menuStateManager
            )
        {
            this.viewModel = viewModel;
            this.menuService = menuService;
            this.appStateManager = appStateManager;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.menuStateManager = menuStateManager;
        }

        public override bool CanExecute(int parameter)
        {
            // The parameter is ignored; the command is disabled while a previous selection is
            // still loading.
            return runningTasks.Count.Equals(0);
        }

        public override async Task ExecuteAsync(int itemId)
        {
            // Ids of zero or less do nothing.
            if(itemId > 0)
            {
                orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
                var selectedMenuItem = menuService.FilterMenuItemList(viewModel.MenuItems, itemId);
                // A null result, when the id is not found in MenuItems, ends the command with no
                // change.
                if (selectedMenuItem != null)
                {
                    // The current item is cleared before any data is loaded, so every path below
                    // starts from an empty current item.
                    orderStateManager.CurrentItem = null;
                    var responseTax = await menuService.GetItemTaxes(selectedMenuItem.Id);
                    // A null tax response gives a null list, which is passed to
                    // AddTaxesToCurrentItem as it is.
                    List<OrderItemTax> listTax = responseTax?.data;

                    var responseSize = await menuService.GetMenuItemSize(selectedMenuItem.Id, selectedMenuItem.itemType, selectedMenuItem.measurementType);
                    List<ItemSize> listSize = responseSize?.data;

                    if (listSize != null && listSize.Count > 0)
                    {
                        // A sized item is set with a price of 0.00 and has its taxes attached
                        // before the size dialog opens; no unit price is fetched on this path.
                        orderStateManager.SetCurrentItem(selectedMenuItem, 0.00M);
                        orderStateManager.AddTaxesToCurrentItem(listTax);
                        await menuStateManager.ShowMenuItemSizeDialog(selectedMenuItem, listSize);
                    }
                    else
                    {
                        decimal unitPrice = 0.00M;
                        var responseModifier = await menuService.GetItemModifiersFormatted(selectedMenuItem.Id);
                        List<MenuItemModifierGroup> listModifier = responseModifier?.data;
                        // Example: an item with no sizes but two modifier groups fetches its unit
                        // price, becomes the current item and opens the modifier dialog. With zero
                        // groups or a null response, the item goes to the direct add path below.
                        if (listModifier != null && listModifier.Count > 0)
                        {
                            RequestResponse<decimal> response = await menuService.GetItemUnitPrice(selectedMenuItem.Id, selectedMenuItem.itemType, selectedMenuItem.measurementType);
                            // A null price response leaves unitPrice at 0.00.
                            if(response != null)
                            {
                                unitPrice = response.data;   
                            }           

                            orderStateManager.SetCurrentItem(selectedMenuItem, unitPrice);
                            orderStateManager.AddTaxesToCurrentItem(listTax);
                            await menuStateManager.ShowMenuItemModifierDialog(selectedMenuItem.Id, selectedMenuItem.SyncId, selectedMenuItem.Name, listModifier);
                        }
                        else
                        {
                            RequestResponse<decimal> response = await menuService.GetItemUnitPrice(selectedMenuItem.Id, selectedMenuItem.itemType, selectedMenuItem.measurementType);
                            if (response != null)
                            {
                                unitPrice = response.data;
                            }
                            orderStateManager.SetCurrentItem(selectedMenuItem, unitPrice);
                            orderStateManager.AddTaxesToCurrentItem(listTax);
                            // With no sizes or modifiers, nothing more needs to be chosen, so the
                            // current item is added straight to the order.
                            orderStateManager.AddItem();
                        }
                    }
                }
            }
        }
    }
}
