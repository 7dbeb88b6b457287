/*
 * Reprints kitchen slips for the orders the user selected in the not-printed list, one order at a
 * time. Each selected order is loaded twice, through the order service and the sync data service,
 * and PrintSlip needs both copies. PrintSlip finds the printers the order's items map to, builds a
 * new-order kitchen slip for each printer, and prints it at that printer's IP address, falling
 * back to the default printer. It hides the order and updates its print status only when every
 * slip printed. After the loop, the command navigates away once no order is left visible.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PendingOrderPrintCommand : BaseAsyncCommand
    {
        private readonly OrderNotPrintViewModel viewModel;
        private IOrderService orderService;
        private ISlipHttpService slipService;
        private readonly ISyncDataService syncDataService;
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        /// <summary>
        /// Resolved again on each PrintSlip call.
        /// </summary>
        private IPOSPrinter printerService;

        public PendingOrderPrintCommand(OrderNotPrintViewModel viewModel, IWindowStateManager windowStateManager,
        IMessageStateManager messageStateManager, IAuthenticator authenticator,
         IRenavigator renavigator, ISlipHttpService slipService, IOrderService orderService, ISyncDataService syncDataService, Func<PrinterModel, IPOSPrinter> printerServiceResolver)
            : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.slipService = slipService;
            this.orderService = orderService;
            this.syncDataService = syncDataService;
            this.printerServiceResolver = printerServiceResolver;
        }
        public override bool CanExecute()
        {
            return true;
        }
        public override async Task ExecuteAsync()
        {
            if (viewModel != null && viewModel.Orders != null && viewModel.Orders.Count > 0)
            {
                // Gives every order an IsSyincing value that matches its selection before any
                // printing starts.
                viewModel.Orders.ToList().ForEach(x => {
                    x.IsSyincing = x.IsSelected;
                });

                foreach(OrderDetails order in viewModel.Orders)
                {
                    if (order.IsSelected)
                    {
                        order.IsSyincing = true;
                        // The order's stored OrderType is cast to the common enumOrderType for the
                        // lookup.
                        var currentOrderResponse = await orderService.GetOrder(order.id, (ZALVALIN.Domain.Common.Models.enumOrderType)order.OrderType);
                        if (currentOrderResponse != null && currentOrderResponse.status)
                        {
                            IOrder currentOrder = currentOrderResponse.data;
                            var responseOrder = await syncDataService.GetOrder(order.id);
                            ZALVALIN.Domain.Common.Entities.Desktop.Order dbOrder = null;
                            if (responseOrder != null && responseOrder.status)
                            {
                                dbOrder = responseOrder.data;
                            }
                            // If either copy of the order is missing, the order is skipped with no
                            // message and keeps its selected and syncing flags.
                            if (currentOrder != null && dbOrder != null)
                            {
                                await PrintSlip(order, currentOrder, dbOrder);
                            }
                            dbOrder = null;
                        }
                    }
                }

                // Navigates away only when every order in the list has been hidden by a full
                // print.
                if (viewModel.Orders.Where(x => x.Show).Count() == 0)
                    renavigator.Renavigate();
            }
        }

        private async Task PrintSlip(OrderDetails orderDetails, IOrder order, ZALVALIN.Domain.Common.Entities.Desktop.Order dbOrder)
        {
            // The default printer is optional; a null response leaves it null and turns off the
            // fallback.
            var responseDefaultPrinter = await slipService.GetDefaultPrinter();
            var defaultPrinter = responseDefaultPrinter?.data;

            // The item ids are sent as one comma-separated string; for example, items 5 and 9 give
            // "5,9".
            var listItemPrinter = await slipService.GetItemsPrinter
            (
                String.Join(",",
                order.listItem.Select(x => x.Id).ToList()
                )
            );
            var listUniquePrinter = slipService.GetItemUniquePrinter(listItemPrinter);
            // When the items map to no printer, nothing is printed and the order keeps its state
            // with no message.
            if (listUniquePrinter != null && listUniquePrinter.Count > 0)
            {
                // One printer service for a single printer model serves every printer; only the IP
                // address changes per printer.
                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                var isPrinted = false;
                var anyNotPrinted = false;
                foreach (var Printer in listUniquePrinter)
                {
                    var listPrinterItem = slipService.GetPrinterItem(Printer, listItemPrinter, order.listItem.ToList());
                    List<PrinterContent> listSlipContent = null;

                    listSlipContent = await orderService.GetKitchenSlip
                    (
                        order,
                        dbOrder,
                        Printer,
                        listItemPrinter,
                        SlipType.New
                    );
                    // A printer whose slip comes back null or empty is skipped and does not change
                    // either flag.
                    if (listSlipContent != null && listSlipContent.Count > 0)
                    {
                        // The first attempt runs on a thread-pool thread; the fallback below runs
                        // directly on the calling thread.
                        var printTask = Task.Run
                        (
                            () =>
                             printerService
                             .Print(listSlipContent, Printer.ip)
                        );
                        isPrinted = await printTask;
                        // Retries the same slip on the default printer only when the item's own
                        // printer failed.
                        if (!isPrinted && defaultPrinter != null)
                        {
                            isPrinted = printerService.Print(listSlipContent, defaultPrinter.iPAddress);
                        }
                        if (!isPrinted)
                        {
                            anyNotPrinted = true;
                        }
                    }

                }
                // isPrinted holds only the last printed printer's result, and anyNotPrinted keeps
                // any earlier failure. For example, if printer A fails both tries and printer B
                // succeeds, this is true then false, so the error path runs. If no slip had any
                // content, isPrinted stays false.
                if (isPrinted && !anyNotPrinted)
                {
                    orderDetails.Show = false;
                    messageStateManager.ShowSuccess("Order " + orderDetails.OrderNo + " Printed");
                    // The print status is updated only after every slip has printed.
                    await slipService.UpdatePrintStatus(dbOrder.Id);
                }
                else
                {
                    // Clears selection and progress so the order can be tried again, and sets the
                    // window's not-printed flag.
                    orderDetails.IsSelected = orderDetails.IsSyincing = false;
                    windowStateManager.OrderNotPrint = true;
                    messageStateManager.ShowError("Order " + orderDetails.OrderNo + " not Printed");
                }
            }
        }
    }
}
