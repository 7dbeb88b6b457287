/*
 * Settles the current order once the settle view shows no balance left to pay. It checks the
 * rounding of the change due, records the amount received and the settling staff, and calls
 * SettleOrder. After a successful settlement it refreshes the not-printed flag and prints a
 * customer slip on the default printer. It then syncs the order to the cloud when online, clears
 * the order store and navigates. A failed settlement keeps the order in the store and passes the
 * response to the response handler.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderSettleCommand : BaseAsyncCommand
    {
        private readonly IOrderService orderService;
        private readonly IOrderStore orderStateManager;
        private readonly SettleViewModel viewModel;
        private readonly IMessageStateManager messageStateManager;
        private readonly ISyncDataService syncDataService;
        private readonly ISlipHttpService slipService;
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        private IPOSPrinter printerService;
        /// <summary>
        /// Used only to check that the change to return has a valid round-off.
        /// </summary>
        private readonly IHelperService helperService;

        private readonly IResponseHandler responseHandler;

        public OrderSettleCommand(SettleViewModel viewModel, IWindowStateManager windowStateManager, IOrderStore orderStateManager,
            IOrderService orderService, IRenavigator renavigator, IMessageStateManager messageStateManager, ISyncDataService syncDataService,
            IAuthenticator authenticator,
            ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IHelperService helperService, IResponseHandler responseHandler)
       : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.orderService = orderService;
            this.orderStateManager = orderStateManager;
            this.messageStateManager = messageStateManager;
            this.viewModel = viewModel;
            this.syncDataService = syncDataService;
            this.printerServiceResolver = printerServiceResolver;
            this.slipService = slipService;
            this.helperService = helperService;
            this.responseHandler=responseHandler;

        }


        /// <summary>
        /// Sets OrderNotPrint from the count of unprinted orders at the current staff member's
        /// level: any count above zero sets it true, and zero sets it false. With no current staff,
        /// the flag keeps its value.
        /// </summary>
        private async Task LoadOrderNotPrint()
        {
            if (authenticator.CurrentStaff != null)
            {
                windowStateManager.OrderNotPrint = (await slipService.GetOrderNotPrintCount(authenticator.CurrentStaff.LevelId)) > 0;

            }
        }
        public override bool CanExecute()
        {
            return true;
        }

        public async override Task ExecuteAsync()
        {

            // A positive balance means the payment is short; the command then does nothing and
            // shows no message.
            decimal balance = viewModel.balance;
            if (balance <= 0)
            {
                if (helperService.IsCorrectRoundOff(viewModel.balanceReturn))
                {
                    // Recorded on the order before it is sent to SettleOrder.
                    orderStateManager.Order.TotalRecieved = viewModel.paymentRecieved;
                    if (viewModel.balanceReturn > 0.00m)
                    {
                        orderStateManager.Order.listPayment.ToList().ForEach(x =>
                        {
                            if (x.PaymentMode == PaymentMode.Cash)
                            {
                            }
                        });
                    }
                    // The settling staff is identified by both id and sync id, read from the
                    // authenticator's current staff.
                    orderStateManager.Order.SettledById = authenticator.CurrentStaff.id;
                    orderStateManager.Order.SettledBySyncId = authenticator.CurrentStaff.syncId;
                    var responseSettled = await orderService.SettleOrder(orderStateManager.Order);
                    if (responseSettled != null && responseSettled.status)
                    {
                        messageStateManager.HasError = false;
                        messageStateManager.MessageQueue.Enqueue("Order Settled Successfully");
                        // Refreshed right after settlement, before the customer slip is printed.
                        await LoadOrderNotPrint();
                        // Id, number and type are copied from the order and used for the slip, the
                        // sync request and the messages, ahead of ClearOrderState at the end.
                        var orderId = orderStateManager.Order.id;
                        var orderNo = orderStateManager.Order.OrderNo;
                        var orderType = orderStateManager.Order.OrderType;
                        //slip orders
                        await PrintCustomerSlip(orderId, orderType, orderNo);
                        //sync orders
                        SyncOrderRequest syncOrderRequest = new SyncOrderRequest { orderId = orderId, StoreSyncId = authenticator.StationInfo.StoreSyncId, Identity = authenticator.StationInfo.ServerUDID };
                        // Without a connection no sync call is made and OrderNotSync is set true,
                        // the same as after a failed sync; a successful sync sets it false.
                        if (windowStateManager.IsConnectedToInternet)
                        {
                            var response = await syncDataService.SyncCloudOnSettleOrder(syncOrderRequest);

                            if (response != null && response.status)
                            {
                                windowStateManager.OrderNotSync = false;
                                messageStateManager.ShowError("Order " + orderNo + " Synced");

                            }
                            else
                            {
                                messageStateManager.ShowError("Failed to Sync Order " + orderNo);
                                windowStateManager.OrderNotSync = true;
                            }

                        }
                        else
                        {
                            messageStateManager.ShowError("You are offline so. Failed to Sync Order " + orderNo);
                            windowStateManager.OrderNotSync = true;
                        }

                        // Runs after printing and syncing whatever their outcome, so a print or
                        // sync failure does not keep the order open.
                        orderStateManager.ClearOrderState();
                        renavigator.Renavigate();


                    }
                    else
                    {
                        responseHandler.HandelErrorResponse(responseSettled);

                    }


                }
                else
                {
                    messageStateManager.ShowError("Balanace Return is not in correct round off format. Round Off it properly");
                }

            }

        }

        /// <summary>
        /// Prints the customer slip for a settled order only on the default printer, using the same
        /// fixed printer model as the kitchen slips. When there is no default printer or the lookup
        /// fails, the user gets an error and nothing is printed; there is no other printer to fall
        /// back to.
        /// </summary>
        private async Task PrintCustomerSlip(int orderId, enumOrderType orderType, string orderNo)
        {
            var responseDefaultPrinter = await this.slipService.GetDefaultPrinter();
            var defaultPrinter = responseDefaultPrinter?.data;
            if (defaultPrinter != null)
            {
                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                var listSlipContent = await orderService.GetCustomerSlip(orderId, orderType);
                // Task.Run keeps the synchronous Print call off the calling thread while it is
                // awaited.
                var printTask = Task.Run(() => printerService
                                               .Print(listSlipContent, ip: defaultPrinter.iPAddress));
                var isPrinted = await printTask;
                if (isPrinted)
                {

                    messageStateManager.ShowSuccess("Printed Customer Slip " + orderNo);
                }
                else
                {
                    messageStateManager.ShowSuccess("Unable to Print Customer Slip " + orderNo);
                }

            }
            else
            {
                messageStateManager.ShowError("No Default Printer available");
            }
        }

    }

}
