/*
 * Completes the manager approval dialog for changes to a saved order: deleting a line, reducing a
 * line's quantity, or voiding the whole order. ExecuteAsync checks the entered pass code with the
 * authenticator and records the approving manager on the order store. It then applies the change,
 * logs waste through the store and closes the dialog. A void goes further: it closes the order,
 * saves it through the order service, prints a void kitchen slip through PrintSlip, clears the
 * order state and asks the sync service to push the order to the cloud. Printer and sync failures
 * are shown as messages but do not stop the void.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DeleteOrderItemApprovalCommand : BaseAsyncCommand
{
    #region Declaration

    private readonly IAuthenticator authenticator;
    private readonly IMessageStateManager messageStateManager;
    private readonly IOrderStore orderStateManager;
    private readonly ManagerApprovalViewModel viewModel;
    private IOrderService orderService;
    private readonly ISyncDataService syncDataService;
    private readonly ISlipHttpService slipService;
    protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
    /// <summary>
    /// Replaced on every PrintSlip call by the resolver.
    /// </summary>
    private IPOSPrinter printerService;
    private readonly IResponseHandler responseHandler;


    #endregion


    public DeleteOrderItemApprovalCommand(ManagerApprovalViewModel viewModel,
                                          IWindowStateManager windowStateManager,
                                          IAuthenticator authenticator,
                                          IMessageStateManager messageStateManager,
                                          IOrderService orderService,
                                          IOrderStore orderStateManager,
                                          IRenavigator renavigator,
                                          ISyncDataService syncDataService,
                                          ISlipHttpService slipService,
                                          Func<PrinterModel, IPOSPrinter> printerServiceResolver,
                                          IResponseHandler responseHandler) : base(windowStateManager, renavigator)

    {
        this.viewModel = viewModel;
        this.authenticator = authenticator;
        this.messageStateManager = messageStateManager;
        this.orderStateManager = orderStateManager;
        this.orderService = orderService;
        this.syncDataService = syncDataService;
        this.printerServiceResolver = printerServiceResolver;
        this.slipService = slipService;
        this.responseHandler = responseHandler;
    }

    public override bool CanExecute()
    {
        return true;
    }


    public override async Task ExecuteAsync()
    {
        // The pass code must belong to a manager or higher. A null or failed response goes to the
        // response handler.
        RequestResponse<AuthenticateStaffResponseViewModel?> response = await authenticator.IsStaffManagerAbove(viewModel.PassCode);

        if (response != null && response.status)
        {

            AuthenticateStaffResponseViewModel? staff = response.data;

            // These defaults make an approval that returns no staff data fall through to the
            // Unauthorized message.
            int approvedByStaffAccessId = 0;
            string approvedByStaffAccessSyncId = string.Empty;

            if(staff != null)
            {
                approvedByStaffAccessId = staff.id;
                approvedByStaffAccessSyncId = staff.syncId;
            }

            // Each branch records the approver's id and sync id on the order store before the item
            // change and the waste entry.
            if (approvedByStaffAccessId > 0 && !string.IsNullOrWhiteSpace(approvedByStaffAccessSyncId) && viewModel.modificationType == ModificationType.Deleted)
            {
                messageStateManager.HasError = false;
                orderStateManager.ManagerAboveStaffAccessId = approvedByStaffAccessId;
                orderStateManager.ManagerAboveStaffAccessSyncId = approvedByStaffAccessSyncId;
                orderStateManager.DeleteExistingItem(viewModel.identifier);
                orderStateManager.AddWasteItem(viewModel.identifier, viewModel.selectedReasonId, viewModel.selectedReasonSyncId, viewModel.Comments, viewModel.wastedQuantity, viewModel.isWaste);
                windowStateManager.HideDialog("dialogData");
            }
            else if (approvedByStaffAccessId > 0 && !string.IsNullOrWhiteSpace(approvedByStaffAccessSyncId) && viewModel.modificationType == ModificationType.QuantityModified)
            {
                messageStateManager.HasError = false;
                orderStateManager.ManagerAboveStaffAccessId = approvedByStaffAccessId;
                orderStateManager.ManagerAboveStaffAccessSyncId = approvedByStaffAccessSyncId;
                // DecreaseQuantity is called once. The dialog's wastedQuantity is passed
                // separately, to the waste entry only.
                orderStateManager.DecreaseQuantity(viewModel.identifier);
                orderStateManager.AddWasteItem(viewModel.identifier, viewModel.selectedReasonId, viewModel.selectedReasonSyncId, viewModel.Comments, viewModel.wastedQuantity, viewModel.isWaste);
                windowStateManager.HideDialog("dialogData");
            }
            else if (approvedByStaffAccessId > 0 && !string.IsNullOrWhiteSpace(approvedByStaffAccessSyncId) && viewModel.modificationType == ModificationType.VoidOrder)
            {
                // Both auto logout calls run first, before the awaited save, print and sync steps.
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
                messageStateManager.HasError = false;
                orderStateManager.ManagerAboveStaffAccessId = approvedByStaffAccessId;
                orderStateManager.ManagerAboveStaffAccessSyncId = approvedByStaffAccessSyncId;
                orderStateManager.DeleteAllItem();
                orderStateManager.AddWasteItemsVoidOrder(viewModel.selectedReasonId, viewModel.selectedReasonSyncId, viewModel.Comments, viewModel.isWaste);
                windowStateManager.HideDialog("dialogData");

                // The id and order number are read before ClearOrderState, so the sync request and
                // the messages use these saved values.
                int orderId = orderStateManager.Order.id;
                string orderNo = orderStateManager.Order.OrderNo;

                if (orderStateManager.Order != null)
                {
                    // Status is set to Closed before UpdateOrder, so the saved order carries it.
                    // The items passed are those the store holds after DeleteAllItem.
                    orderStateManager.Order.OrderStatus = enumOrderStatus.Closed;
                }

                await orderService.UpdateOrder(orderStateManager.Order, orderStateManager.OrderItems.ToList(), approvedByStaffAccessId, approvedByStaffAccessSyncId);

                bool isPrinted = await PrintSlip(orderStateManager.Order);

                // Order state is cleared whether or not printing succeeded.
                orderStateManager.ClearOrderState();

                if (!isPrinted)
                {
                    messageStateManager.ShowError($"Failed to Print Order {orderNo}");
                }

                // The sync request identifies the order by id and the station by its store sync id
                // and server UDID.
                SyncOrderRequest deleteOrderRequest = new SyncOrderRequest { orderId = orderId };
                deleteOrderRequest.StoreSyncId = authenticator.StationInfo.StoreSyncId;
                deleteOrderRequest.Identity = authenticator.StationInfo.ServerUDID;

                RequestResponse responseSync = await syncDataService.SyncCloudOnSettleOrder(deleteOrderRequest);

                if (responseSync != null && responseSync.status)
                {
                    messageStateManager.ShowSuccess($"Order {orderNo} Synced");
                }
                else
                {
                    messageStateManager.ShowError($"Failed to Sync Order {orderNo}");
                }

                // This success message is shown even when printing or syncing failed, after their
                // own error messages.
                messageStateManager.ShowSuccess("Order Voided Successfully");
                renavigator.Renavigate();
            }
            else
            {
                messageStateManager.ShowError("Unauthorized Access !");
            }
        }
        else
        {
            responseHandler.HandelErrorResponse<AuthenticateStaffResponseViewModel?>(response);
        }
    }


    /// <summary>
    /// Prints the void kitchen slip to each printer that serves any of the order's items, and falls
    /// back to the default printer when one fails. It returns false when no slip content or no
    /// printers come back. isPrinted is overwritten for each printer, so the return value and the
    /// print status update reflect only the last printer tried. Example: items with ids 3 and 7 are
    /// sent as "3,7". If they map to printers A and B, and A fails but B prints, the method returns
    /// true.
    /// </summary>
    private async Task<bool> PrintSlip(IOrder order)
    {
        RequestResponse<Domain.Common.Entities.Desktop.Printer> responseDefaultPrinter = await slipService.GetDefaultPrinter();

        Domain.Common.Entities.Desktop.Printer defaultPrinter = responseDefaultPrinter?.data;
        // Every printer, including the default one, is driven through the printer service for the
        // EPSONTMm30 model.
        printerService = printerServiceResolver(PrinterModel.EPSONTMm30);

        bool isPrinted = false;

        List<Domain.Desktop.Models.PrinterContent> listSlipContent = null;

        var response = await orderService.GetVoidOrderKitchenSlip(order);
        listSlipContent = response;

        if (listSlipContent != null && listSlipContent.Count > 0)
        {
            var listItemPrinter = await slipService.GetItemsPrinter(string.Join(",", order.listItem.Select(x => x.Id).ToList()));
            var listUniquePrinter = slipService.GetItemUniquePrinter(listItemPrinter);

            // UpdatePrintable runs once slip content exists, before any printing is attempted.
            await slipService.UpdatePrintable(order.id);

            if (listUniquePrinter != null && listUniquePrinter.Count > 0)
            {
                foreach (var Printer in listUniquePrinter)
                {

                    // Print is a synchronous call. Here it runs on a worker thread and is awaited,
                    // so the calling thread is not held while each printer is tried.
                    var printTask = Task.Run(() => printerService.Print(listSlipContent, Printer.ip, null));
                    isPrinted = await printTask;

                    if (!isPrinted)
                        this.ShowPrinterOffline(Printer.name);

                    // The fallback resends the same content to the default printer's IP address,
                    // this time synchronously.
                    if (!isPrinted && defaultPrinter != null)
                    {
                        this.ShowPrinterOffline(Printer.name);
                        isPrinted = printerService.Print(listSlipContent, defaultPrinter.iPAddress, null);

                        if (!isPrinted)
                            this.ShowPrinterOffline("Default " + defaultPrinter.name);
                    }
                }

                if (isPrinted)
                {
                    await slipService.UpdatePrintStatus(order.id);
                }
            }
        }

        return isPrinted;
    }

    private void ShowPrinterOffline(string printerName)
    {
        messageStateManager.ShowError($"{printerName} is Offline");
    }

}
