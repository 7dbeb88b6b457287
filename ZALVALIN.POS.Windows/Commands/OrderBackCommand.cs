/*
 * Leaves the current order screen. It shows a spinner, releases the edit lock when the order has a
 * positive id, clears the app's order state, unschedules and cancels auto-logout, navigates away
 * and then hides the spinner.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderBackCommand : BaseAsyncCommand
    {
        private readonly IAppStateManager appStateManager;
        private readonly IOrderStore orderStateManager;
        private readonly IOrderService orderService;
        private readonly IResponseHandler responseHandler;

        public OrderBackCommand(IWindowStateManager windowStateManager, IRenavigator renavigator, IAuthenticator authenticator, IMessageStateManager messageStateManager, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IOrderService orderService, IAppStateManager appStateManager, IResponseHandler responseHandler) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.appStateManager = appStateManager;
            // The order store is resolved once, for the order type current when the command is
            // built, and a later change to OrderType does not switch it.
            this.orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            this.orderService = orderService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }
        public override async Task ExecuteAsync()
        {
            windowStateManager.ShowSpinner();
            // Only an order with a positive id is unlocked; an id of 0 skips the unlock call.
            if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                await UnlockOrder();
            }
            appStateManager.ClearOrderState();
            windowStateManager.UnScheduleShowAutoLogout();
            windowStateManager.CancelAutoLogout();
            renavigator.Renavigate();
            windowStateManager.HideSpinner();
        }
        private async Task UnlockOrder()
        {
            // Builds the lock model for the on-edit lock type. A null model means there is nothing
            // to release.
            OrderLockDetails lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, (int)LockType.OrderLockOnEdit);
            if (lockDetails != null)
            {
                RequestResponse response = await orderService.UnLock(lockDetails);
                if (response != null && response.status)
                {
                    messageStateManager.NotifyOrderUnlock(response);
                }
                else
                {
                    // Both a failed response and a null response go to the response handler, and
                    // the order state is still cleared afterwards.
                    responseHandler.HandelErrorResponse(response);
                }
            }
        }
    }
}
