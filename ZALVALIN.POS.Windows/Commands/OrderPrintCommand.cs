/*
 * Prints the customer slip for the current order of the active order type. The order store is
 * resolved from the app-wide order type and refreshed with SetOrderModel. The default printer is
 * then fetched from the slip service, and the slip content is built by the order service. That
 * content is printed on a background task to the printer's IP address. Each outcome hides the
 * spinner and reports through the message state manager or the response handler.
 */
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using System.Collections.Generic;
using ZALVALIN.Domain.Desktop.Models;
using System.Windows;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Printer;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderPrintCommand : BaseAsyncCommand
    {
        private IOrderService orderService;
        private IOrderStore orderStateManager;
        private IAppStateManager appStateManager;
        private readonly ISlipHttpService slipService;
        protected readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        private IPOSPrinter? printerService;
        private readonly IResponseHandler responseHandler;

        public OrderPrintCommand(IWindowStateManager windowStateManager, IAppStateManager appStateManager,
            IOrderService orderService,
            IMessageStateManager messageStateManager, Navigators.IRenavigator renavigator, 
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ISlipHttpService slipService,
            Func<PrinterModel, IPOSPrinter> printerServiceResolver,IResponseHandler responseHandler) : base(windowStateManager: windowStateManager, renavigator: renavigator)
        {
            this.messageStateManager = messageStateManager;
            this.appStateManager = appStateManager;
            this.orderService = orderService;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.printerServiceResolver = printerServiceResolver;
            this.slipService = slipService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            // Always enabled.
            return true;
        }
        public async override Task ExecuteAsync()
        {
            windowStateManager.ShowSpinner();
            // The store is resolved on every run, so it follows whichever order type is currently
            // active.
            orderStateManager = orderStateManagerResolver.Invoke(appStateManager.OrderType);
            // The store's order model is refreshed before its id, type and number are read for the
            // slip.
            orderStateManager.SetOrderModel();
            var responseDefaultPrinter = await slipService.GetDefaultPrinter();
            // A null response or a false status goes to the response handler; a successful
            // response without data gets its own error message.
            if (responseDefaultPrinter is not null && responseDefaultPrinter.status)
            {
                var defaultPrinter = responseDefaultPrinter?.data;
                if(defaultPrinter is not null) 
                {
                    // The printer implementation is chosen by a fixed PrinterModel value; only the
                    // IP address comes from the default printer.
                    printerService = printerServiceResolver.Invoke(PrinterModel.EPSONTMm30);
                    // The slip content is built from the order's id and type, with false passed as
                    // the third argument.
                    List<PrinterContent> listSlipContent = await orderService.GetCustomerSlip(orderStateManager.Order.id, orderStateManager.Order.OrderType, false);
                    // The print call runs on the thread pool so the UI thread stays free while the
                    // device is contacted.
                    Task<bool> printTask = Task.Run(() => printerService.Print(listSlipContent, defaultPrinter.iPAddress));
                    bool isPrinted = await printTask;
                    // The order number is read after printing and appears in both the success and
                    // the failure message.
                    var orderNo = orderStateManager.Order.OrderNo;
                    windowStateManager.HideSpinner();
                    if (isPrinted)
                    {
                        messageStateManager.ShowSuccess($"Printed Customer Slip {orderNo}");
                    }
                    else
                    {
                        messageStateManager.ShowError($"Failed to Print Customer Slip: Order {orderNo}");
                    }
                }
                else
                {
                    windowStateManager.HideSpinner();
                    messageStateManager.ShowError($"No Default Printer available");
                }
                
            }
            else
            {
                windowStateManager.HideSpinner();
                responseHandler.HandelErrorResponse(responseDefaultPrinter);
            }

        }

    }
}
