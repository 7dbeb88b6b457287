/*
 * Prints kitchen slips for every order in the not-printed list. Every order is first marked
 * selected and in progress. On a background task, each order is then fetched from the order
 * service and from the sync data service, and printed only when both copies exist. Slips go to
 * each item printer, falling back to the default printer. A fully printed order is hidden and its
 * print status updated, while a failed one is deselected and flagged. When no order is left shown,
 * the not-printed flag is cleared and the renavigator called.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderAllPrintCommand : BaseAsyncCommand
    {
        private readonly OrderNotPrintViewModel viewModel;
        private IOrderService orderService;
        private ISlipHttpService slipService;
        private readonly ISyncDataService syncDataService;
        /// <summary>
        /// Maps a printer model to a printer implementation. PrintSlip reassigns printerService
        /// from it on each order that has printers.
        /// </summary>
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        private IPOSPrinter printerService;

        public OrderAllPrintCommand(
        OrderNotPrintViewModel viewModel,
        IWindowStateManager windowStateManager,
        IMessageStateManager messageStateManager,
        IAuthenticator authenticator,
        IRenavigator renavigator,
        ISlipHttpService slipService,
        ISyncDataService syncDataService,
        Func<PrinterModel, IPOSPrinter> printerServiceResolver,
        IOrderService orderService
        ) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.slipService = slipService;
            this.syncDataService = syncDataService;
            this.printerServiceResolver = printerServiceResolver;
            this.orderService = orderService;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            if (viewModel != null && viewModel.Orders != null && viewModel.Orders.Count > 0)
            {
                // ToList gives a list that ForEach can run over. The flags are set on the same
                // OrderDetails objects held in Orders.
                viewModel.Orders.ToList().ForEach(x =>
                {
                    x.IsSelected = true;
                    x.IsSyincing = x.IsSelected;
                });
                // The whole loop runs on a thread-pool task that is awaited. Message and flag
                // updates that must reach the UI are sent through Application.Current.Dispatcher.
                await Task.Run(async () =>
                {
                    foreach (OrderDetails order in viewModel.Orders)
                    {
                        try
                        {
                            if (order.IsSelected)
                            {
                                order.IsSyincing = true;
                                var currentOrderResponse = await orderService.GetOrder(order.id, (enumOrderType)order.OrderType);
                                // If either fetch fails or returns no data, the order is skipped
                                // without a message. It stays selected and marked as syncing, and
                                // its Show flag is not changed.
                                if (currentOrderResponse != null && currentOrderResponse.status)
                                {
                                    var currentOrder = currentOrderResponse.data;
                                    var responseOrder = await syncDataService.GetOrder(order.id);
                                    Domain.Common.Entities.Desktop.Order dbOrder = null;
                                    if (responseOrder != null && responseOrder.status)
                                    {
                                        dbOrder = responseOrder.data;
                                    }
                                    if (currentOrder != null && dbOrder != null)
                                    {
                                        await PrintSlip(order, currentOrder, dbOrder);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            order.IsSyincing = false;
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                messageStateManager.HasError = true;
                                messageStateManager.MessageQueue.Enqueue($"Failed to Print Order {order.id}");
                                windowStateManager.OrderNotPrint = true;
                            });
                            
                        }
                    }
                   
                    // Runs after every order has been tried. Navigation happens only when no order
                    // has Show true, and PrintSlip sets Show to false only after all of that
                    // order's slips printed.
                    if(viewModel.Orders.Where(x=> x.Show).Count() == 0)
                    {
                        windowStateManager.OrderNotPrint = false;
                        renavigator.Renavigate();
                    }
                });
            }
        }
        private async Task PrintSlip(OrderDetails orderDetails, IOrder order, Domain.Common.Entities.Desktop.Order dbOrder)
        {
            // A null response or null data leaves defaultPrinter null, and then a failed slip has
            // no fallback.
            var responseDefaultPrinter = await slipService.GetDefaultPrinter();
            var defaultPrinter = responseDefaultPrinter?.data;
            // Item ids are joined with commas; for example, items 4, 7 and 9 give "4,7,9".
            var listItemPrinter = await slipService.GetItemsPrinter(string.Join(",", order.listItem.Select(x => x.Id)));
            var listUniquePrinter = slipService.GetItemUniquePrinter(listItemPrinter);
            // When no printer is found for the items, nothing is printed and the order's flags are
            // left as they were.
            if (listUniquePrinter != null && listUniquePrinter.Count > 0)
            {
                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                // Starts true and is ANDed with each slip result, and printers with no slip
                // content leave it unchanged. For example, with two printers where the second
                // fails on both its own ip and the default printer, it ends false.
                bool isPrinted = true;
                foreach (printer Printer in listUniquePrinter)
                {
                    var listPrinterItem = slipService.GetPrinterItem(Printer, listItemPrinter, order.listItem.ToList());
                    var listSlipContent = await orderService.GetKitchenSlip(order, dbOrder, Printer, listItemPrinter, SlipType.New);
                    if (listSlipContent != null && listSlipContent.Count > 0)
                    {
                        bool slipPrinted = printerService.Print(listSlipContent, Printer.ip);
                        if (!slipPrinted && defaultPrinter != null)
                        {
                            slipPrinted = printerService.Print(listSlipContent, defaultPrinter.iPAddress);
                        }
                        isPrinted = isPrinted && slipPrinted;
                    }
                }
                if (isPrinted)
                {
                    orderDetails.Show = false;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        messageStateManager.HasError = false;
                        messageStateManager.MessageQueue.Enqueue($"Order {orderDetails.OrderNo} Printed");
                    });
                    // The print status is updated only after every slip printed, and after the
                    // success message has been queued.
                    await slipService.UpdatePrintStatus(dbOrder.Id);
                }
                else
                {
                    // A failed order stays shown but is deselected and no longer marked as
                    // syncing, so the final Show check keeps the screen open.
                    orderDetails.IsSelected = orderDetails.IsSyincing = false;
                    windowStateManager.OrderNotPrint = true;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        messageStateManager.HasError = true;
                        messageStateManager.MessageQueue.Enqueue($"Order {orderDetails.OrderNo} not Printed");
                    });
                }
            }
        }
    }
}
