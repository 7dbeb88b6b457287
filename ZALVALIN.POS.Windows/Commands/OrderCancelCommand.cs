/*
 * Cancels the order in progress. If the order has a positive id its edit lock is released, then
 * the app's order state is cleared and the renavigator called. Unlike the back command, this
 * command shows no spinner and leaves auto-logout alone.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderCancelCommand : BaseAsyncCommand
    {
        private readonly IAppStateManager appStateManager;
        private IOrderStore orderStateManager;
        private IOrderService orderService;

        public OrderCancelCommand(IWindowStateManager windowStateManager, IOrderStore orderStateManager, IRenavigator renavigator, IOrderService orderService, IAuthenticator authenticator, IMessageStateManager messageStateManager, IAppStateManager appStateManager) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.appStateManager = appStateManager;
            // This order store is injected directly rather than resolved from the current order
            // type.
            this.orderStateManager = orderStateManager;
            this.orderService = orderService;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                await UnlockOrder();
            }
            appStateManager.ClearOrderState();
            renavigator.Renavigate();
        }
        private async Task UnlockOrder()
        { 
            OrderLockDetails lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, (int)LockType.OrderLockOnEdit);
            if (lockDetails != null)
            {
                RequestResponse response = await orderService.UnLock(lockDetails);
                // The unlock response is passed to NotifyOrderUnlock whatever its status, and with
                // no separate error handling.
                messageStateManager.NotifyOrderUnlock(response);
            }
        }
    }
    
}
