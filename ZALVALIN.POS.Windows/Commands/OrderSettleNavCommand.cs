/*
 * Navigates onward for the current order only after locking it. It asks the authenticator for a
 * lock model built from the order's id and type, and sends it through orderService.Lock. On
 * success it stops the auto-logout and navigates. If the lock is refused, the response handler and
 * the message manager report it and navigation does not happen. A null lock model ends the command
 * with no message.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderSettleNavCommand : BaseAsyncCommand
    {
        private IOrderStore orderStateManager;
        private readonly IOrderService orderService;

       private readonly IResponseHandler responseHandler;

        public OrderSettleNavCommand(IWindowStateManager windowStateManager,
       IOrderStore orderStateManager, IRenavigator renavigator, IOrderService orderService, IAuthenticator authenticator,IMessageStateManager messageStateManager, IResponseHandler responseHandler)
       : base(authenticator, renavigator,  messageStateManager,  windowStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.orderService = orderService;
            this.responseHandler=responseHandler;

        }

        public override bool CanExecute()
        {
            return true;
        }
        public async override Task ExecuteAsync()
        {
            var lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, 3);
            if (lockDetails != null)
            {
                var lockRespose = await orderService.Lock(lockDetails);
                if (lockRespose != null && lockRespose.status)
                {
                    // Both the scheduled auto-logout prompt and any running auto-logout are
                    // stopped before navigating.
                    windowStateManager.UnScheduleShowAutoLogout();
                    windowStateManager.CancelAutoLogout();
                    renavigator.Renavigate();
                }
                else
                {

                    // Both calls receive the same lock response, which may be null when the lock
                    // call returned nothing.
                    responseHandler.HandelSuccessResponse(lockRespose,true);
                    messageStateManager.NotifyOrderLock(lockRespose);



                }
            }


        }
    }
}
