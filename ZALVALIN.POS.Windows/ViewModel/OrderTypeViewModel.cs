/*
 * Backs the order type dialog. Each of the four order commands is wrapped by CloseFirst, so
 * picking a type first closes the dialog, releases the edit lock on the current order if that
 * order has a positive id, and clears the app's order state. Only then does it run the command for
 * the new type. Each wrapped command is built with the order store of its own type, while
 * CloseFirst looks up the store of the type current when the button is pressed.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The order type dialog of the order entry: leaves the current order as Cancel does, then starts a new order of the
    /// chosen type as the all orders screen does
    /// </summary>
    public class OrderTypeViewModel : BaseViewModel
    {
        public ICommand DineInOrderCommand { get; }
        public ICommand TakeAwayOrderCommand { get; }
        public ICommand DriveThruOrderCommand { get; }
        public ICommand DeliveryOrderCommand { get; }
        public ICommand DialogCloseCommand { get; }
        private readonly IAuthenticator authenticator;
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        private readonly IAppStateManager appStateManager;
        private readonly Domain.Station.Interfaces.Services.IOrderService orderService;

        public OrderTypeViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IHelperService helperService, Func<enumOrderType, IOrder> CurrentOrderResolver,
            IViewModelFactory viewModelFactory, IAppStateManager appStateManager, IRenavigator tablesRenavigator, IRenavigator customerInfoRenavigator, IRenavigator menuRenavigator,
            Domain.Station.Interfaces.Services.IOrderService orderService)
        {
            this.windowStateManager = windowStateManager;
            this.authenticator = authenticator;
            this.messageStateManager = messageStateManager;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.appStateManager = appStateManager;
            this.orderService = orderService;
            // Targets the dialog identified as dialogOrderType, unlike the parameterless
            // DialogCloseCommand used by the size and crust area dialogs.
            DialogCloseCommand = new DialogCloseCommand(windowStateManager, "dialogOrderType");
            DineInOrderCommand = CloseFirst(new DineInOrderCommand(authenticator, messageStateManager, tablesRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DineIn), helperService, CurrentOrderResolver, viewModelFactory, appStateManager));
            TakeAwayOrderCommand = CloseFirst(new TakeAwayOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.TakeAway), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
            DriveThruOrderCommand = CloseFirst(new DriveThruOrderCommand(authenticator, messageStateManager, menuRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DriveThru), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
            DeliveryOrderCommand = CloseFirst(new DeliveryOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.Delivery), helperService, CurrentOrderResolver, appStateManager, viewModelFactory));
        }

        /// <summary>
        /// Wraps the command in a RelayCommand whose async lambda awaits the unlock before clearing
        /// state, so the new order command does not start while the old order's lock release is
        /// still pending.
        /// </summary>
        private ICommand CloseFirst(ICommand orderCommand)
        {
            return new RelayCommand(async parameter =>
            {
                DialogCloseCommand.Execute(null);
                // Resolved at execution time, so it follows the order type set in the app state
                // when the button is pressed, not at construction.
                IOrderStore orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
                // Only an order with a positive id is unlocked. A null order or one with id 0
                // skips the server call and goes straight to clearing state.
                if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
                {
                    // Builds the lock model for the edit lock of this order id and order type.
                    OrderLockDetails lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, (int)LockType.OrderLockOnEdit);
                    // The unlock result is handed to the message store. The flow continues the
                    // same way whatever that result is.
                    messageStateManager.NotifyOrderUnlock(await orderService.UnLock(lockDetails));
                }
                // Clearing must come after the unlock, because the unlock reads the order id and
                // type from the store.
                appStateManager.ClearOrderState();
                // The parameter from the dialog button is forwarded unchanged to the wrapped order
                // command.
                orderCommand.Execute(parameter);
            });
        }
    }
}
