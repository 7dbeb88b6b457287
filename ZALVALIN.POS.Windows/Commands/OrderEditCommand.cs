/*
 * Moves the order open in the order store into edit mode. An edit needs an order with a positive
 * id and at least one item. The command locks the order for the Edit form with a spinner showing.
 * On success it sets the store's item identifier to the highest existing one, stops auto-logout
 * and navigates. On failure it reports the lock response instead.
 */
using ZALVALIN.POS.Windows.Stores;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderEditCommand : BaseAsyncCommand
    {
        private IOrderStore orderStateManager;
        private ZALVALIN.Domain.Station.Interfaces.Services.IOrderService orderService;
        private readonly IResponseHandler responseHandler;

        public OrderEditCommand(IWindowStateManager windowStateManager, IOrderStore orderStateManager, IRenavigator renavigator,
            ZALVALIN.Domain.Station.Interfaces.Services.IOrderService orderService, IAuthenticator authenticator, IMessageStateManager messageStateManager, IResponseHandler responseHandler) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.orderService = orderService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            // Always enabled; the guards inside ExecuteAsync decide whether anything happens.
            return true;
        }
        public async override Task ExecuteAsync()
        {
            if (orderStateManager.Order is not null && orderStateManager.Order.id > 0)
            {
                // Orders with no items are not opened for editing, and this also keeps the Max
                // call below away from an empty list.
                if (orderStateManager.OrderItems is not null && orderStateManager.OrderItems.Count > 0)
                {
                    var lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, (int)Domain.Desktop.Models.enumCurrentForm.Edit);
                    if (lockDetails is not null)
                    {
                        // The spinner is hidden after both the success and the failure branch.
                        windowStateManager.ShowSpinner();
                        var lockRespose = await orderService.Lock(lockDetails);
                        if (lockRespose is not null && lockRespose.status)
                        {
                            // Clears any earlier error flag before leaving the screen.
                            messageStateManager.HasError = false;
                            // The store's identifier becomes the largest item identifier; for
                            // example, items numbered 1, 4 and 2 give 4.
                            orderStateManager.identifier = orderStateManager.OrderItems.ToList().Max(x => x.identifier);

                            windowStateManager.UnScheduleShowAutoLogout();
                            windowStateManager.CancelAutoLogout();
                            renavigator.Renavigate();

                        }
                        else
                        {
                            // Here the lock notification is sent before the error handling, which
                            // is the reverse of the order used when an order is opened from the
                            // list.
                            messageStateManager.NotifyOrderLock(lockRespose);
                            responseHandler.HandelErrorResponse(lockRespose);
                        }
                        windowStateManager.HideSpinner();
                    }
                }

            }
            
        }
    }
}
