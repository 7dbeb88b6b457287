/*
 * Validates a delivery address entered in the address dialog, stores it on the delivery order
 * store, then closes the dialog. The store is resolved once in the constructor from the current
 * order type. It is cast to IDeliveryOrderStore when used, so that type must be Delivery.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DeliveryAddressAddCommand : BaseCommand
{
    #region Declaration

    private readonly DeliveryAddressViewModel viewModel;
    private readonly IOrderStore orderStateManager;

    #endregion

    #region Constructor
    public DeliveryAddressAddCommand(DeliveryAddressViewModel viewModel,
                                     Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                                     IWindowStateManager windowStateManager,
                                     IAppStateManager appStateManager,
                                     IRenavigator renavigator,
                                     IMessageStateManager messageStateManager)
                                         : base(renavigator: renavigator,
                                                messageStateManager: messageStateManager,
                                                windowStateManager: windowStateManager)

    {
        this.viewModel = viewModel;
        orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
        this.messageStateManager = messageStateManager;
    }

    #endregion

    public override void Execute(object? parameter)
    {
        if (ValidateDeliveryAddress())
        {
            // Id is set to -1 before storing. The store receives the same object the dialog edits,
            // not a copy.
            viewModel.CustomerDeliveryAddress.Id = -1;
            ((IDeliveryOrderStore)orderStateManager).CustomerDeliveryAddress = viewModel.CustomerDeliveryAddress;
            windowStateManager.HideDialog("dialogData");
        }
    }

    /// <summary>
    /// Fails only when an address object exists with blank Address text, and then queues an error.
    /// A null view model or a null address returns true.
    /// </summary>
    private bool ValidateDeliveryAddress()
    {
        bool success = true;

        if (viewModel != null && viewModel.CustomerDeliveryAddress != null)
        {
            if (string.IsNullOrWhiteSpace(viewModel.CustomerDeliveryAddress.Address))
            {
                success = false;
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Delivery Address");
            }
        }

        return success;
    }
}
