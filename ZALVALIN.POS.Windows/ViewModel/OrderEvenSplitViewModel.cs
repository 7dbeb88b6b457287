/*
 * Captures, at construction, the order held by the order store of the app's current order type,
 * for the even split screen. It also provides a back command that returns to the order details
 * view. The reference is taken once, so a later replacement of the store's Order is not reflected
 * here.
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
    /// The order being settled, shown for splitting evenly; back to the order details
    /// </summary>
    public class OrderEvenSplitViewModel : BaseViewModel
    {
        public IOrder order { get; }

        public ICommand OrderBackCommand { get; }

        public OrderEvenSplitViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator)
        {
            // Resolved through the order type current at construction. The order is null if the
            // store holds none.
            order = orderStateManagerResolver(appStateManager.OrderType).Order;
            OrderBackCommand = new OrderDetailsBackCommand(windowStateManager, orderDetailsRenavigator);
        }

        public static OrderEvenSplitViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator)
        {
            return new OrderEvenSplitViewModel(orderStateManagerResolver, appStateManager, orderDetailsRenavigator);
        }
    }
}
