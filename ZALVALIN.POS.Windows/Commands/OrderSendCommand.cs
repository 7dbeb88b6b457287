/*
 * Sends the current order from the point-of-sale screen. ExecuteAsync resolves the order store for
 * the active order type and validates its items. It then either saves a new order or updates an
 * existing one, and prints kitchen slips after a successful save or item update. An existing order
 * is sent only when IsOrderModified finds changed items or IsDiscountModified finds a changed
 * discount. The print helpers send each item's slip to the printer it maps to, fall back to the
 * default printer, and record printable and printed state through the slip service.
 * CompleteOrderSend finishes each save or update path and relies on the orderStateManager field
 * set at the start of ExecuteAsync.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using MaterialDesignThemes.Wpf;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static MaterialDesignThemes.Wpf.PopupBox;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderSendCommand : BaseAsyncCommand
    {

        private IOrderService orderService;
        /// <summary>
        /// Reassigned at the start of each ExecuteAsync from orderStateManagerResolver, so it
        /// refers to the store for the order type active during that run; CompleteOrderSend reads
        /// it afterwards.
        /// </summary>
        private IOrderStore orderStateManager;
        private IAppStateManager appStateManager;
        private readonly ISlipHttpService slipService;
        /// <summary>
        /// Maps an order type to its order store; ExecuteAsync calls it once per run with
        /// appStateManager.OrderType.
        /// </summary>
        protected readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        /// <summary>
        /// Yields a printer driver for a printer model; both print helpers ask it for
        /// PrinterModel.EPSONTMm30 and then pick the physical target by IP address on each Print
        /// call.
        /// </summary>
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        /// <summary>
        /// Set by whichever print helper last ran and reused for every printer in its loop.
        /// </summary>
        private IPOSPrinter printerService;


        private readonly IResponseHandler responseHandler;

        public OrderSendCommand(IWindowStateManager windowStateManager, IAppStateManager appStateManager, IOrderService orderService,
            IMessageStateManager messageStateManager, IRenavigator renavigator,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver, IResponseHandler responseHandler)
       : base(windowStateManager, renavigator)
        {
            this.appStateManager = appStateManager;
            this.messageStateManager = messageStateManager;
            this.orderService = orderService;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.printerServiceResolver = printerServiceResolver;
            this.slipService = slipService;
            this.responseHandler=responseHandler;
        }

        /// <summary>
        /// Always enabled; the send rules are checked inside ExecuteAsync and reported as messages
        /// instead of disabling the command.
        /// </summary>
        public override bool CanExecute()
        {
            return true;
        }
        public async override Task ExecuteAsync()
        {
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            {
                // Called before any check so that the Order and OrderItems read below come from
                // the store's current model.
                orderStateManager.SetOrderModel();
                bool validOrderItem = false;
                bool validItemQuantity = false;
                // Requires at least one item not marked Deleted; an order whose items are all
                // deleted counts as empty and gets the "add one item" error.
                if (orderStateManager.OrderItems != null && orderStateManager.OrderItems.Where(x => x.modificationType != ModificationType.Deleted).ToList().Count > 0)
                    validOrderItem = true;
                // Unlike the check above, this looks at every item including deleted ones, so any
                // zero-quantity line blocks the send; a null item list fails both checks.
                if (orderStateManager.OrderItems != null && !orderStateManager.OrderItems.Any(x => x.Quantity == 0))
                    validItemQuantity = true;
                if (validOrderItem && validItemQuantity)
                {

                    {
                        // Clears the error flag left by an earlier attempt; CompleteOrderSend may
                        // set it again.
                        messageStateManager.HasError = false;
                        bool success = false;
                        // When the store reports that the order and all of its items carry a
                        // discount, nothing is sent and the user is asked to clear the order
                        // discount.
                        if (!orderStateManager.HasOrderAndAllItemsDiscount())
                        {
                            // A positive id means the order was saved before, so it goes through
                            // UpdateOrder; an id of 0 or less takes the SaveOrder path.
                            if (orderStateManager.Order.id > 0)
                            {
                                bool isModified = IsOrderModified(orderStateManager.Order);
                                if (isModified)
                                {
                                    // The status is set on the model before UpdateOrder so the
                                    // update carries it.
                                    orderStateManager.Order.OrderStatus = enumOrderStatus.CompletedUnsettle;

                                    var orderResponse = await orderService.UpdateOrder(orderStateManager.Order, orderStateManager.OrderItems.ToList(), orderStateManager.ManagerAboveStaffAccessId, orderStateManager.ManagerAboveStaffAccessSyncId);
                                    if (orderResponse != null && orderResponse.status)
                                    {
                                        success = orderResponse.status;
                                        // The stored order returned by the update goes to
                                        // PrintSlipExistingOrder, which prints slips only for the
                                        // changed items; printing happens before CompleteOrderSend
                                        // clears the store.
                                        var order = orderResponse.data;
                                        //slip orders on update order


                                        await PrintSlipExistingOrder(orderStateManager.Order, order);

                                    }
                                    else
                                    {
                                        success = false;
                                        responseHandler.HandelErrorResponse(orderResponse);
                                    }
                                    // With isModified true, a failed update adds no further
                                    // message in CompleteOrderSend, since the response handler has
                                    // already reported it; a success clears the store and
                                    // navigates.
                                    CompleteOrderSend(success, isModified);
                                }
                                else
                                {
                                    // Reached when no item changed; a discount change alone still
                                    // triggers an update, but this path prints no kitchen slips.
                                    bool isDiscountModified = IsDiscountModified(orderStateManager.Order);
                                    if (isDiscountModified)
                                    {
                                        orderStateManager.Order.OrderStatus = enumOrderStatus.CompletedUnsettle;
                                        var orderResponse = await orderService.UpdateOrder(orderStateManager.Order, orderStateManager.OrderItems.ToList(), orderStateManager.ManagerAboveStaffAccessId, orderStateManager.ManagerAboveStaffAccessSyncId);
                                        if (orderResponse != null && orderResponse.status)
                                        {
                                            var order = orderResponse.data;
                                            success = true;
                                        }
                                        else
                                        {
                                            success = false;
                                            responseHandler.HandelErrorResponse(orderResponse);

                                        }
                                        CompleteOrderSend(success, isDiscountModified);
                                    }
                                    else
                                    {
                                        // Here success is still false and isDiscountModified is
                                        // false, so CompleteOrderSend queues "No Modification to
                                        // the Order" and the order stays open.
                                        CompleteOrderSend(success, isDiscountModified);
                                    }
                                }

                            }
                            else
                            {
                                //save order state
                                var order = await orderService.SaveOrder(orderStateManager.Order);
                                // SaveOrder returns the stored order entity or null; null counts
                                // as failure and skips printing.
                                success = order != null;

                                if (success)
                                {

                                    // Both objects are needed: the local model supplies the items
                                    // to print, and the stored entity supplies the id used for
                                    // print bookkeeping.
                                    await PrintSlipNewOrder(orderStateManager.Order, order);

                                }


                                // isModified is left null here, so a failed save shows the general
                                // processing error instead of the no-modification notice.
                                CompleteOrderSend(success);

                            }
                        }
                        else
                        {
                            messageStateManager.ShowError("Please Clear Order discount because all items are already discounted");
                        }


                    }
                }
                else
                {
                    messageStateManager.ShowError("Please atleast add one item to order");
                }

            }
        }

        /// <summary>
        /// Compares old and current discounts, first on the order and then item by item, stopping
        /// at the first item that differs. Each side counts as empty (0 and "") unless it has a
        /// positive Id and a non-blank SyncId. A change is reported only when both Id and SyncId
        /// differ. An old discount 4/"a" against none gives 4≠0 and "a"≠"", so the result is true.
        /// 4/"a" against 4/"b" gives false because the Ids match.
        /// </summary>
        private bool IsDiscountModified(IOrder order)
        {
            bool returnValue = false;
            if (order != null && order.id > 0)
            {
                int billDiscountId = 0;
                string billDiscountSyncId = string.Empty;

                int orderDiscountId = 0;
                string orderDiscountSyncId = string.Empty;

                if (order.discountOld != null && order.discountOld.Id > 0 && !string.IsNullOrWhiteSpace(order.discountOld.SyncId))
                {
                    billDiscountId = order.discountOld.Id;
                    billDiscountSyncId = order.discountOld.SyncId;
                }
                //Order Discount exist
                if (order.discount != null && order.discount.Id > 0 && !string.IsNullOrWhiteSpace(order.discount.SyncId))
                {
                    orderDiscountId = order.discount.Id;
                    orderDiscountSyncId = order.discount.SyncId;
                }

                returnValue = billDiscountId != orderDiscountId && billDiscountSyncId != orderDiscountSyncId;
                // check item discount
                if (!returnValue)
                {
                    if (order.listItem != null && order.listItem.Count > 0)
                    {
                        foreach (var item in order.listItem)
                        {
                            //reset values
                            billDiscountId = 0;
                            // Each item starts from empty values so that one item is not compared
                            // against the previous item's discount.
                            orderDiscountId = 0;
                            billDiscountSyncId = string.Empty;
                            orderDiscountSyncId = string.Empty;

                            if (item.discountOld != null && item.discountOld.Id > 0 && !string.IsNullOrWhiteSpace(item.discountOld.SyncId))
                            {
                                billDiscountId = item.discountOld.Id;
                                billDiscountSyncId = item.discountOld.SyncId;
                            }
                            //Item Discount exist
                            if (item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
                            {
                                orderDiscountId = item.discount.Id;
                                orderDiscountSyncId = item.discount.SyncId;
                            }
                            returnValue = billDiscountId != orderDiscountId && billDiscountSyncId != orderDiscountSyncId;
                            // The first differing item decides the result; later items are not
                            // examined.
                            if (returnValue) break;

                        }
                    }

                }

            }

            return returnValue;
        }

        /// <summary>
        /// Returns true when any item of a saved order has an Inserted, Updated, QuantityModified
        /// or Deleted modification type together with IsModified set. A null or empty item list, or
        /// an order with id 0 or less, gives false. PrintSlipExistingOrder uses the same filter, so
        /// the items that make an order count as modified are the ones it prints.
        /// </summary>
        private bool IsOrderModified(IOrder order)
        {
            bool returnValue = false;
            if (order != null && order.id > 0)
            {
                if (order.listItem != null && order.listItem.Count > 0)
                {
                    var orderListItem = order.listItem.Where(x => (x.modificationType == ModificationType.Inserted || x.modificationType == ModificationType.Updated || x.modificationType == ModificationType.QuantityModified || x.modificationType == ModificationType.Deleted) && x.IsModified);
                    var countCreatedOrModified = orderListItem.Count();
                    returnValue = countCreatedOrModified > 0;

                }

            }
            return returnValue;
        }
        /// <summary>
        /// Prints kitchen slips for all items of a newly saved order. The item ids are joined with
        /// commas (items 5 and 9 give "5,9") to ask which printer each item maps to, and each
        /// distinct printer gets its own slip. For each printer with slip content, the order is
        /// marked printable. The ids of the items sent to that printer are recorded as printable
        /// before printing and as printed only after a successful print. When no item maps to a
        /// printer, the order is marked not printable.
        /// </summary>
        private async Task PrintSlipNewOrder(IOrder order, ZALVALIN.Domain.Common.Entities.Desktop.Order dbOrder)
        {
            var responseDefaultPrinter = await this.slipService.GetDefaultPrinter();
            // A failed or empty response leaves defaultPrinter null, which disables the fallback
            // below.
            var defaultPrinter = responseDefaultPrinter?.data;

            var listItemPrinter = await this.slipService.GetItemsPrinter(String.Join(",", order.listItem.Select(x => x.Id).ToList()));
            var listUniquePrinter = slipService.GetItemUniquePrinter(listItemPrinter);

            if (listUniquePrinter != null && listUniquePrinter.Count > 0)
            {

                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);

                bool isPrinted = false;
                // allPrinted gathers results across all printers, while isPrinted holds only the
                // most recent printer's result.
                bool allPrinted = true;


                foreach (var Printer in listUniquePrinter)
                {

                    List<PrinterContent> listSlipContent = null;
                    listSlipContent = await orderService.GetKitchenSlip(order, dbOrder, Printer, listItemPrinter, SlipType.New);

                    if (listSlipContent != null && listSlipContent.Count > 0)
                    {
                        // Called again for each printer that has content, not just once per order.
                        await slipService.UpdatePrintable(dbOrder.Id);

                        OrderPrintableItem printableItem = new OrderPrintableItem();
                        printableItem.orderId = dbOrder.Id;
                        var listOrderPrintableItem = slipService.GetPrinterItem(Printer, listItemPrinter, order.listItem.ToList());
                        if (listOrderPrintableItem != null && listOrderPrintableItem.Count > 0)
                        {
                            // If no item maps to this printer, listItem stays unset on the record
                            // passed to UpdateItemsPrintable.
                            printableItem.listItem = String.Join(",", listOrderPrintableItem.Select(x => x.Id).ToList());
                        }




                        await slipService.UpdateItemsPrintable(printableItem);

                        // Task.Run moves the synchronous Print call off the calling thread while
                        // the command awaits its result.
                        var printTask = Task.Run(() => printerService.Print(listSlipContent, ip: Printer.ip));
                        isPrinted = await printTask;
                        // When printing fails and a default printer is known, the user is told and
                        // the same slip goes to the default printer's address. With no default
                        // printer the failure stands without a retry.
                        if (!isPrinted && defaultPrinter != null)
                        {
                            ShowPrinterOffline(Printer.name);//If records are printed.Then Messagebox is not displayed
                            isPrinted = printerService.Print(listSlipContent, ip: defaultPrinter.iPAddress);
                            if (!isPrinted)
                            {
                                ShowDefaultPrinterOffline(defaultPrinter.name);//If records are printed.Then Messagebox is not displayed
                            }
                        }
                        // One failed printer keeps allPrinted false for the rest of the loop, even
                        // if later printers succeed.
                        allPrinted &= isPrinted;
                        if (isPrinted)
                        {
                            await slipService.UpdateItemsPrinted(printableItem);
                        }

                    }




                }

                // isPrinted is still false if no printer produced slip content, and that case is
                // also reported as not printed; UpdatePrintStatus runs only when every printer
                // with content succeeded.
                if (isPrinted && allPrinted)
                {
                    await slipService.UpdatePrintStatus(dbOrder.Id);
                }
                else
                {
                    ShowNotPrinted(dbOrder.Id);
                }


            }
            else
            {
                // No item maps to a printer, so the order is recorded as not printable and no
                // message is shown.
                await slipService.UpdateNotPrintable(dbOrder.Id);
            }
        }
        /// <summary>
        /// Works like PrintSlipNewOrder, but only for the items IsOrderModified counts as changed,
        /// using slip content from GetKitchenSlipOnOrderUpdate. The order is marked printable only
        /// if the stored entity is not printable yet. When no changed item maps to a printer, the
        /// order is set back to not printable only if it was both printable and already printed.
        /// </summary>
        private async Task PrintSlipExistingOrder(IOrder order, ZALVALIN.Domain.Common.Entities.Desktop.Order dbOrder)
        {
            var responseDefaultPrinter = await this.slipService.GetDefaultPrinter();
            var defaultPrinter = responseDefaultPrinter?.data;

            List<OrderItem> listModifiedItem = order.listItem.Where(x => (x.modificationType == ModificationType.Inserted || x.modificationType == ModificationType.Updated || x.modificationType == ModificationType.QuantityModified || x.modificationType == ModificationType.Deleted) && x.IsModified).ToList();
            var listItemPrinter = await this.slipService.GetItemsPrinter(String.Join(",", listModifiedItem.Select(x => x.Id).ToList()));
            var listUniquePrinter = slipService.GetItemUniquePrinter(listItemPrinter);
            if (listUniquePrinter != null && listUniquePrinter.Count > 0)
            {
                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                bool isPrinted = false;
                bool allPrinted = true;

                foreach (var Printer in listUniquePrinter)
                {
                    List<PrinterContent> listSlipContent = null;
                    listSlipContent = await orderService.GetKitchenSlipOnOrderUpdate(order, dbOrder, Printer, listItemPrinter);

                    if (listSlipContent != null && listSlipContent.Count > 0)
                    {
                        if (!dbOrder.IsPrintable)
                        {
                            await slipService.UpdatePrintable(dbOrder.Id);

                        }

                        OrderPrintableItem printableItem = new OrderPrintableItem();
                        printableItem.orderId = dbOrder.Id;

                        var listOrderPrintableItem = slipService.GetPrinterItem(Printer, listItemPrinter, listModifiedItem);
                        if (listOrderPrintableItem != null && listOrderPrintableItem.Count > 0)
                        {
                            printableItem.listItem = String.Join(",", listOrderPrintableItem.Select(x => x.Id).ToList());
                        }

                        await slipService.UpdateItemsPrintable(printableItem);

                        var printTask = Task.Run(() => printerService.Print(listSlipContent,ip: Printer.ip));
                        isPrinted = await printTask;
                        if (!isPrinted && defaultPrinter != null)
                        {
                            ShowPrinterOffline(Printer.name);//If records are printed.Then Messagebox is not displayed
                            var printTaskRe = Task.Run(() => printerService.Print(listSlipContent, ip: defaultPrinter.iPAddress));
                            isPrinted = await printTaskRe;
                            if (!isPrinted)
                            {
                                ShowDefaultPrinterOffline(defaultPrinter.name);//If records are printed.Then Messagebox is not displayed
                            }
                        }
                        allPrinted &= isPrinted;

                        if (isPrinted)
                        {
                            await slipService.UpdateItemsPrinted(printableItem);
                        }

                    }


                }

                if (isPrinted && allPrinted)
                {
                    await slipService.UpdatePrintStatus(dbOrder.Id);
                }


                else
                {
                    ShowNotPrinted(dbOrder.Id);
                }


            }
            else
            {
                // An order that was never printable, or not yet printed, keeps its current state.
                if (dbOrder.IsPrintable && dbOrder.IsPrinted)
                {
                    await slipService.UpdateNotPrintable(dbOrder.Id);
                }
            }
        }

        private void ShowPrinterOffline(string printerName)
        {
            messageStateManager.ShowError(string.Format("{0} is Offline trying on Default Printer", printerName));
        }
        private void ShowDefaultPrinterOffline(string printerName)
        {
            messageStateManager.ShowError(string.Format("Default " + "{0} is also Offline", printerName));
        }
        /// <summary>
        /// Besides showing the message, this sets OrderNotPrint on the window state manager;
        /// LoadOrderNotPrint in OrderSettleCommand later recomputes that flag from the count of
        /// unprinted orders.
        /// </summary>
        private void ShowNotPrinted(int orderId)
        {
            messageStateManager.ShowError(string.Format("Failed to Print Order {0}", orderId));
            windowStateManager.OrderNotPrint = true;
        }

        /// <summary>
        /// Finishes a send attempt. On success it clears the order store and renavigates. On
        /// failure the outcome depends on isModified: null (new order) shows the general error, and
        /// false (nothing changed) queues "No Modification to the Order" with HasError set. True
        /// adds nothing, because the error response was already handled.
        /// </summary>
        private void CompleteOrderSend(bool success, bool? isModified = null)
        {
            if (success)
            {
                orderStateManager.ClearOrderState();
                renavigator.Renavigate();
            }
            else
            {
                //if modified is not null then do validations on atleast item not modified
                if (isModified != null)
                {
                    if (!((bool)isModified))
                    {
                        messageStateManager.HasError = true;
                        // Writes to the message queue directly instead of calling ShowError, so
                        // HasError is set explicitly first.
                        messageStateManager.MessageQueue.Enqueue("No Modification to the Order");
                    }

                }
                else
                {
                    messageStateManager.ShowError("Some error occured while processing current transaction. Please try after sometime");

                }
            }

        }
    }
}
