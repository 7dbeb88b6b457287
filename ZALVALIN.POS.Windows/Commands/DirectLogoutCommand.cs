/*
 * Logs the user out and closes the application. It first asks the order service to release order
 * locks, then logs out through the authenticator, stops the window manager's auto-logout and sync
 * notification timers, and finally shuts down the WPF application. The three steps run in that
 * order within one awaited call.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DirectLogoutCommand : BaseAsyncCommand
    {
        private readonly IAuthenticator authenticator;
        private readonly IOrderService orderService;
        private readonly IResponseHandler responseHandler;

        public DirectLogoutCommand(IAuthenticator authenticator,
            IOrderService orderService,
            IWindowStateManager windowStateManager,
            IResponseHandler responseHandler) : base(windowStateManager)
        {
            this.authenticator = authenticator;
            this.orderService = orderService;
            this.responseHandler = responseHandler;

        }

        /// <summary>
        /// Execution is refused while any task started by this command is still running, which
        /// stops a second logout from overlapping the first.
        /// </summary>
        public override bool CanExecute()
        {
            return runningTasks.Count == 0;
        }

        public override async Task ExecuteAsync()
        {
            // Unlocking happens before LogOut. A failed unlock is passed to the error handler and
            // does not stop the logout and shutdown that follow.
            await UnlockAllOrder();
            await authenticator.LogOut();
            if (windowStateManager != null)
            {
                windowStateManager.ShowMessageBox = false;
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
                windowStateManager.CancelSyncDataNotification();
            }
            System.Windows.Application.Current.Shutdown();

        }

        private async Task UnlockAllOrder()
        {
            // The lock model is built from the fixed arguments shown. If the authenticator returns
            // null, no unlock request is sent.
            Domain.Desktop.Models.OrderLockDetails lockDetails = authenticator.GetOrderLockModel(-1, enumOrderType.DriveThru, 1);
            if (lockDetails != null)
            {
                RequestResponse response = await orderService.UnLockAll(lockDetails);
                // A null response is ignored. Only a response with status false is handed to the
                // error handler.
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
            }
        }
    }
}
