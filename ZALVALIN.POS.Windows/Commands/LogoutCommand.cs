/*
 * Logs the current user out, first releasing the edit lock on any saved order still open in the
 * order store. ExecuteAsync shows the spinner, unlocks the order when its id is above zero, hides
 * the data dialog and calls the authenticator's LogOut. On success it clears the message box, the
 * auto-logout schedule and the sync notification, then renavigates through the injected pin
 * renavigator. On a non-null failure it sends the response to the error handler and also queues
 * its message.
 */
using System.Security.Principal;
using System.Windows.Media.Effects;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;

namespace ZALVALIN.POS.Windows.Commands
{
    public class LogoutCommand : BaseAsyncCommand
    {
        private readonly IOrderStore orderStateManager;
        private readonly IOrderService orderService;
        private readonly IResponseHandler responseHandler;

        public LogoutCommand(AccountViewModel accountViewModel, IAuthenticator authenticator, IWindowStateManager windowStateManager,
            IRenavigator pinRenavigator, IMessageStateManager messageStateManager, IOrderStore orderStateManager, IOrderService orderService, IResponseHandler responseHandler
            ) : base(authenticator, pinRenavigator, messageStateManager, windowStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.orderService = orderService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            // Only one logout can run at a time; the command is disabled while any run of it is
            // pending.
            return runningTasks.Count.Equals(0);
        }

        public override async Task ExecuteAsync()
        {
            windowStateManager.ShowSpinner();
            if(orderStateManager != null && orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                // The unlock is awaited before LogOut is called, so the unlock request goes out
                // first.
                await UnlockOrder();
            }
            windowStateManager.showDataDialog = false;
            var response = await authenticator.LogOut();
            if (response != null && response.status)
            {
                windowStateManager.ShowMessageBox = false;
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
                windowStateManager.CancelSyncDataNotification();
                windowStateManager.HideSpinner();
                renavigator.Renavigate();
            }
            else if (response != null)
            {
                // This is always true here, because the success case was handled above; both the
                // error handler and the message queue receive the failure.
                if(!response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            windowStateManager.HideSpinner();
        }
        async Task UnlockOrder()
        {
            // Builds the lock details for the current order with the OrderLockOnEdit type. A null
            // result means there is nothing to unlock, and the step is skipped.
            var lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, (int)LockType.OrderLockOnEdit);
            if(lockDetails != null)
            {
                var response = await orderService.UnLock(lockDetails);
                if (response != null)
                {
                    if (!response.status)
                    {
                        responseHandler.HandelErrorResponse(response);
                    }
                    // The unlock result is reported through the message state whether it succeeded
                    // or not; failures also go through the error handler.
                    messageStateManager.NotifyOrderUnlock(response);
                }
            }
        }
    }
}
