/*
 * Applies the crust area chosen for a pizza topping to the current item, closes the dialog, and
 * recalculates the item's discount, the order discount, the item price, the subtotal and the tax.
 * The order store is resolved on each call from the app's current order type.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Linq;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PizzaToppingsCrustAreaSelectCommand : BaseCommand
    {
        private readonly PizzaToppingsCrustAreaViewModel viewModel;
        private readonly IMenuHttpService menuService;
        private IOrderStore orderStateManager;
        protected readonly IAppStateManager appStateManager;
        protected readonly Func<ZALVALIN.Domain.Common.Models.enumOrderType, IOrderStore> orderStateManagerResolver;

        public PizzaToppingsCrustAreaSelectCommand(PizzaToppingsCrustAreaViewModel viewModel, IMenuHttpService menuService, IAppStateManager appStateManager, Func<ZALVALIN.Domain.Common.Models.enumOrderType, IOrderStore> orderStateManagerResolver, IWindowStateManager windowStateManager)
            : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.menuService = menuService;
            this.appStateManager = appStateManager;
            this.orderStateManagerResolver = orderStateManagerResolver;
        }
        
        public override void Execute(object parameter)
        {
            // Resolved on each call, so the command follows whatever order type the app state
            // holds now.
            orderStateManager = (IOrderStore)orderStateManagerResolver(appStateManager.OrderType);
            if(parameter is int)
            {
                int crustAreaId = (int)parameter;
                // Ids of 0 or below are ignored.
                if(crustAreaId > 0)
                {
                    // First throws when no crust in the list has this id.
                    var selectedCrust = viewModel.PizzaToppingsCrust.Where(x => x.Id == crustAreaId).First();
                    if (orderStateManager.CurrentItem != null)
                    {
                        // Only items with itemType 4 are changed; any other current item is left
                        // as it is.
                        if(orderStateManager.CurrentItem.itemType == 4)
                        {
                            // The topping list is passed along with the view model's topping and
                            // size ids and the chosen crust area.
                            menuService.SelectTopping(orderStateManager.CurrentItem.listPizzaTopping.ToList(), viewModel.toppingsId, viewModel.SizeId, crustAreaId);
                            windowStateManager.HideDialog("dialogData");

                            // The recalculation runs in this order: item discount, order discount,
                            // item prices, the current item's price, the subtotal, then the tax.
                            orderStateManager.UpdateItemDiscount(orderStateManager.CurrentItem);
                            orderStateManager.UpdateOrderDiscount();

                            orderStateManager.CalculateItemPrice();
                            orderStateManager.UpdateItemPrice(orderStateManager.CurrentItem);
                            orderStateManager.CalculateSubTotal();
                            orderStateManager.CalculateTax();
                        }
                    }
                }
            }
        }
    }
}
