/*
 * Handles a size choice for the order's current menu item by looking the size up in the view
 * model, fetching its unit price from the menu service and recording it on the order store for the
 * app's current order type. Pizzas also load a topping list and are added at once, and
 * customizable pizzas then switch the menu area to the toppings view. Other items with modifiers
 * get their size set and the modifier dialog opened instead of being added. Items without
 * modifiers are added directly. The size dialog is hidden on every path that has a current item.
 */
using ZALVALIN.Domain.Common.Enums;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemSizeSelectCommand : BaseAsyncCommand<int>
    {
        private readonly MenuItemSizeViewModel viewModel;
        private readonly IMenuHttpService menuService;
        /// <summary>
        /// Reassigned at the start of every execution from the resolver, so it follows the order
        /// type in effect at the time of the tap, not at construction.
        /// </summary>
        private IOrderStore orderStateManager;
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        private readonly IMenuStore menuStateManager;
        private readonly IAppStateManager appStateManager;
        private readonly IViewModelFactory viewModelFactory;

        public MenuItemSizeSelectCommand(MenuItemSizeViewModel viewModel, IMenuHttpService menuService, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IMenuStore menuStateManager, IWindowStateManager windowStateManager, IAppStateManager appStateManager, IViewModelFactory viewModelFactory) : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.menuService = menuService;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.menuStateManager = menuStateManager;
            this.appStateManager = appStateManager;
            this.viewModelFactory = viewModelFactory;
        }

        public override bool CanExecute(int parameter)
        {
            // Execution is allowed only while the base class's runningTasks collection is empty.
            return runningTasks.Count == 0;
        }

        public override async Task ExecuteAsync(int measurementTypeId)
        {
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            // The parameter is the chosen size's Id and is passed on below as the measurement type
            // id. First throws InvalidOperationException if no size in MenuItemSizes has that Id.
            ItemSize itemSize = viewModel.MenuItemSizes.Where(x => x.Id == measurementTypeId).First();
            string sizeName = itemSize.Name;
            string measurementTypeSyncId = itemSize.SyncId;
            string measurementId = itemSize.measurementId;
            decimal? unit = itemSize.Unit;
            if (orderStateManager.CurrentItem != null)
            {
                // Stays at 0.00 when a price call returns null, so the item is then stored with a
                // zero price.
                decimal unitPrice = 0.00m;
                RequestResponse<decimal> response;
                if (orderStateManager.CurrentItem.itemType == (int)enumItemType.Pizza)
                {
                    // A null size name is stored as an empty string.
                    string pizzaSizeName = !string.IsNullOrEmpty(sizeName) ? sizeName : "";
                    response = await menuService.GetItemUnitPrice(orderStateManager.CurrentItem.Id, orderStateManager.CurrentItem.itemType, orderStateManager.CurrentItem.meaurementType, measurementTypeId);
                    if (response != null)
                    {
                        unitPrice = response.data;
                    }
                    // Non-customizable pizzas get the formatted topping list for this size and are
                    // added to the order, and the current view stays as it is. The toppings
                    // response may be null, in which case a null list is stored.
                    if (!itemSize.IsCustomizable)
                    {
                        var responseTopping = await menuService.GetItemPizzaToppingsFormatted(orderStateManager.CurrentItem.Id, measurementTypeId);
                        var listTopping = responseTopping?.data;
                        orderStateManager.SetCurrentItemSize(measurementTypeId, measurementTypeSyncId, measurementId, pizzaSizeName, unitPrice, unit, false, listTopping);
                        orderStateManager.AddItem();
                    }
                    else
                    {
                        var responseTopping = await menuService.GetCustomizablePizzaToppingsFormatted(orderStateManager.CurrentItem.Id, measurementTypeId);
                        var listTopping = responseTopping?.data;
                        orderStateManager.SetCurrentItemSize(measurementTypeId, measurementTypeSyncId, measurementId, pizzaSizeName, unitPrice, unit, true, listTopping);
                        orderStateManager.AddItem();
                        // The item is added first, and only then is the menu area switched to a
                        // newly created pizza toppings view. The flag passed to SetCurrentItemSize
                        // here is true, whereas the non-customizable branch passes false.
                        menuStateManager.CurrentMenuItemViewType = viewModelFactory.CreateChildViewModel(ViewType.PizzaToppingsView);
                    }
                    windowStateManager.HideDialog("dialogData");
                }
                else
                {
                    var responseModifier = await menuService.GetItemModifiersFormatted(orderStateManager.CurrentItem.Id);
                    var listModifier = responseModifier?.data;
                    // This is the modifier path. The size and price are set but AddItem is not
                    // called here. The size dialog is hidden before the modifier dialog is awaited
                    // with the item's id, sync id, name and modifier list.
                    if (listModifier != null && listModifier.Count > 0)
                    {
                        response = await menuService.GetItemUnitPrice(orderStateManager.CurrentItem.Id, orderStateManager.CurrentItem.itemType, orderStateManager.CurrentItem.meaurementType, measurementTypeId);
                        if (response != null)
                        {
                            unitPrice = response.data;
                        }
                        orderStateManager.SetCurrentItemSize(measurementTypeId, measurementTypeSyncId, measurementId, sizeName, unitPrice, unit);
                        windowStateManager.HideDialog("dialogData");
                        await menuStateManager.ShowMenuItemModifierDialog(orderStateManager.CurrentItem.Id, orderStateManager.CurrentItem.SyncId, orderStateManager.CurrentItem.Name, listModifier);
                    }
                    else
                    {
                        // No modifiers were returned, either because the list is null or because
                        // it is empty, so the priced item is added straight away.
                        response = await menuService.GetItemUnitPrice(orderStateManager.CurrentItem.Id, orderStateManager.CurrentItem.itemType, orderStateManager.CurrentItem.meaurementType, measurementTypeId);
                        if (response != null)
                        {
                            unitPrice = response.data;
                        }
                        orderStateManager.SetCurrentItemSize(measurementTypeId, measurementTypeSyncId, measurementId, sizeName, unitPrice, unit);
                        orderStateManager.AddItem();
                        windowStateManager.HideDialog("dialogData");
                    }
                }
            }
        }
    }
}
