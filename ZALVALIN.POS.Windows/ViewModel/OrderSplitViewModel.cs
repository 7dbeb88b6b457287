/*
 * Captures, at construction, the order held by the order store of the app's current order type,
 * for the split-by-item screen. It also provides a back command to the order details view. The
 * order reference is read once, so if the store's Order is replaced later, this view model keeps
 * the earlier one.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The order being settled, shown for splitting by item; back to the order details
    /// </summary>
    public class OrderSplitViewModel : BaseViewModel
    {
        public IOrder order { get; }

        public ICommand OrderBackCommand { get; }

        public OrderSplitViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator)
        {
            // The order type is read at construction to pick the store. If the store has no order
            // yet, order is null.
            order = orderStateManagerResolver(appStateManager.OrderType).Order;
            OrderBackCommand = new OrderDetailsBackCommand(windowStateManager, orderDetailsRenavigator);
        }

        public static OrderSplitViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator)
        {
            return new OrderSplitViewModel(orderStateManagerResolver, appStateManager, orderDetailsRenavigator);
        }
    }
}
