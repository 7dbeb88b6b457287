/*
 * Cancels the manager approval dialog. For a saved order it releases the order lock through the
 * order service and reports the unlock result. It then clears the pass code and item identifier on
 * the dialog view model and hides the dialog. The order store is chosen once, in the constructor,
 * from the order type current at that time.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DeleteOrderItemCloseCommand : BaseAsyncCommand
{
    #region Declaration

    private readonly ManagerApprovalViewModel viewModel;
    private readonly IOrderStore orderStateManager;
    private readonly IOrderService orderService;
    private readonly IResponseHandler responseHandler;


    #endregion

    public DeleteOrderItemCloseCommand(ManagerApprovalViewModel viewModel,
                                       IWindowStateManager windowStateManager,
                                       IAuthenticator authenticator,
                                       IMessageStateManager messageStateManager,
                                       Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                                       IOrderService orderService,
                                       IAppStateManager appStateManager,
                                       IResponseHandler responseHandler

                                       ) : base(authenticator: authenticator, windowStateManager: windowStateManager,messageStateManager: messageStateManager)
    {
        this.viewModel = viewModel;
        // Unlike commands that resolve the store on each call, this one keeps the same store for
        // its whole lifetime.
        orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
        this.orderService = orderService;
        this.responseHandler = responseHandler;
    }

    public override bool CanExecute()
    {
        return true;
    }

    public override async Task ExecuteAsync()
    {
        // Unlocking is only attempted for saved orders, with an id above 0. New orders just close
        // the dialog.
        if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
        {
            await UnlockOrder();
        }

        // The dialog fields are reset even when unlocking failed.
        viewModel.PassCode = string.Empty;
        viewModel.identifier = 0;

        windowStateManager.HideDialog("dialogData");
    }    

    private async Task UnlockOrder()
    {
        // The lock model is built from the order id and type. A null result skips the unlock call.
        OrderLockDetails lockDetails = this.authenticator.GetOrderLockModel(this.orderStateManager.Order.id, this.orderStateManager.Order.OrderType, 4);

        if (lockDetails != null)
        {
            RequestResponse response = await this.orderService.UnLock(lockDetails);
            // NotifyOrderUnlock receives every response. A failed one is also passed to the
            // response handler.
            this.messageStateManager.NotifyOrderUnlock(response);

            if (response != null && !response.status)
            {
                this.responseHandler.HandelErrorResponse(response);
            }
        }
    }
}
