/*
 * Copies customer details from a customer-info view model into the current order's store, then
 * navigates away once the input passes validation. Execute resolves the store for the app's
 * current order type and branches on it. Delivery orders need valid basic info plus a delivery
 * address, take-away orders need basic info only, and any other order type is ignored. A failed
 * check sets HasError on the shared message state manager and enqueues one message before anything
 * is copied, so the order is left unchanged.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class CustomerInfoUpdateCommand : BaseCommand
{
    #region Declaration

    /// <summary>
    /// Supplies the entered CustomerInfo, the address-mode flag ShowAddressControls, and the two
    /// candidate addresses, SelectedAddress and DeliveryAddress.
    /// </summary>
    private readonly CustomerInfoViewModel viewModel;

    /// <summary>
    /// Maps an order type to the store holding that type's current order; it is called on every
    /// Execute.
    /// </summary>
    private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;

    private readonly IAppStateManager appStateManager;
    /// <summary>
    /// Set at the start of each Execute and read by the update methods, so those methods must not
    /// run before Execute.
    /// </summary>
    private IOrderStore orderStateManager;

    #endregion



    public CustomerInfoUpdateCommand(CustomerInfoViewModel viewModel,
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
        this.appStateManager = appStateManager;
        this.orderStateManagerResolver = orderStateManagerResolver;
        this.messageStateManager = messageStateManager;
    }

    public override void Execute(object parameter)
    {
        // Resolving before branching makes the update methods work on the store matching the
        // current order type, even if that type changed since the last call.
        orderStateManager = orderStateManagerResolver(appStateManager.OrderType);

        if (appStateManager.OrderType == enumOrderType.Delivery)
        {
            UpdateDeliveryOrder();
        }
        else if (appStateManager.OrderType == enumOrderType.TakeAway)
        {
            UpdateTakeAwayOrder();
        }
    }

    private void UpdateDeliveryOrder()
    {
        // With no current order, nothing is copied, no message is queued and no navigation
        // happens.
        if (orderStateManager.Order != null)
        {
            // These casts assume the Delivery store holds a DeliveryOrder and implements
            // IDeliveryOrderStore; otherwise they throw InvalidCastException.
            DeliveryOrder Order = (DeliveryOrder)orderStateManager.Order;
            IDeliveryOrderStore deliveryOrderStateManager = (IDeliveryOrderStore)orderStateManager;

            if (viewModel.CustomerInfo != null)
            {
                // There is no else branch because each validator has already queued its own error
                // message.
                if (ValidateBasicInfo())
                {
                    if (ValidateDeliveryAddress())
                    {
                        // With the address controls hidden, the address picked from
                        // SelectedAddress is used; when they are shown, the typed DeliveryAddress
                        // is used. ValidateDeliveryAddress has already ensured the chosen one is
                        // not null.
                        if (!viewModel.ShowAddressControls)
                        {
                            Order.CustomerDeliveryAddress = viewModel.SelectedAddress;
                        }
                        else
                        {
                            Order.CustomerDeliveryAddress = viewModel.DeliveryAddress;
                        }

                        // The store's CustomerInfo is created only when missing. An existing
                        // instance is reused and its fields overwritten, so other holders of that
                        // object see the new values.
                        if (deliveryOrderStateManager.CustomerInfo == null)
                        {
                            deliveryOrderStateManager.CustomerInfo = new CustomerInfo();
                        }

                        // A cloudId of zero or less is not copied, so the store keeps any id it
                        // already had.
                        if (viewModel.CustomerInfo.cloudId > 0)
                        {
                            deliveryOrderStateManager.CustomerInfo.cloudId = viewModel.CustomerInfo.cloudId;
                        }

                        deliveryOrderStateManager.CustomerInfo.FirstName = viewModel.CustomerInfo.FirstName;
                        deliveryOrderStateManager.CustomerInfo.LastName = viewModel.CustomerInfo.LastName;
                        deliveryOrderStateManager.CustomerInfo.Email = viewModel.CustomerInfo.Email;
                        deliveryOrderStateManager.CustomerInfo.Phone = viewModel.CustomerInfo.Phone;
                        deliveryOrderStateManager.CustomerInfo.Notes = viewModel.CustomerInfo.Notes;

                        ((DeliveryOrder)deliveryOrderStateManager.Order).CustomerInfo = deliveryOrderStateManager.CustomerInfo;

                        // The store's address copy is filled only when DeliveryAddress exists. Its
                        // values come from Order.CustomerDeliveryAddress, which may be
                        // SelectedAddress. Both branches clear the error flag and navigate.
                        if (viewModel.DeliveryAddress != null)
                        {
                            if (deliveryOrderStateManager.CustomerDeliveryAddress == null)
                            {
                                deliveryOrderStateManager.CustomerDeliveryAddress = new CustomerDeliveryAddress();
                            }
                            deliveryOrderStateManager.CustomerDeliveryAddress.Address = Order.CustomerDeliveryAddress.Address;
                            deliveryOrderStateManager.CustomerDeliveryAddress.DriverCompensation = Order.CustomerDeliveryAddress.DriverCompensation;
                            deliveryOrderStateManager.CustomerDeliveryAddress.Charges = Order.CustomerDeliveryAddress.Charges;
                            deliveryOrderStateManager.CustomerDeliveryAddress.Remarks = Order.CustomerDeliveryAddress.Remarks;

                            // Follows the same positive-only rule as the customer cloudId above.
                            if (viewModel.CustomerInfo.cloudId > 0)
                            {
                                if (deliveryOrderStateManager.CustomerDeliveryAddress != null)
                                {
                                    deliveryOrderStateManager.CustomerDeliveryAddress.CustomerIdCloud = viewModel.CustomerInfo.cloudId;

                                }
                            }

                            messageStateManager.HasError = false;
                            renavigator.Renavigate();
                        }
                        else
                        {
                            messageStateManager.HasError = false;
                            renavigator.Renavigate();
                        }
                    }
                }
            }
            else
            {
                // Reached when the view model has no CustomerInfo at all.
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Customer Details");
            }
        }
    }
    private void UpdateTakeAwayOrder()
    {
        if (orderStateManager.Order != null)
        {
            // Assumes the TakeAway store implements ITakeAwayOrderStore and holds a TakeAwayOrder.
            ITakeAwayOrderStore takeAwayOrderStateManager = (ITakeAwayOrderStore)orderStateManager;

            if (viewModel.CustomerInfo != null)
            {
                if (ValidateBasicInfo())
                {
                    // Uses the same create-if-missing and overwrite-in-place rules as the delivery
                    // path, but no address is involved.
                    if (takeAwayOrderStateManager.CustomerInfo == null)
                    {
                        takeAwayOrderStateManager.CustomerInfo = new CustomerInfo();
                    }

                    if (viewModel.CustomerInfo.cloudId > 0)
                    {
                        takeAwayOrderStateManager.CustomerInfo.cloudId = viewModel.CustomerInfo.cloudId;
                    }

                    takeAwayOrderStateManager.CustomerInfo.FirstName = viewModel.CustomerInfo.FirstName;
                    takeAwayOrderStateManager.CustomerInfo.LastName = viewModel.CustomerInfo.LastName;
                    takeAwayOrderStateManager.CustomerInfo.Email = viewModel.CustomerInfo.Email;
                    takeAwayOrderStateManager.CustomerInfo.Phone = viewModel.CustomerInfo.Phone;
                    takeAwayOrderStateManager.CustomerInfo.Notes = viewModel.CustomerInfo.Notes;

                    ((TakeAwayOrder)takeAwayOrderStateManager.Order).CustomerInfo = takeAwayOrderStateManager.CustomerInfo;

                    // Navigates once the details are copied; unlike the delivery path, HasError is
                    // not touched here.
                    renavigator.Renavigate();
                }
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Customer Details");
            }
        }
    }

    /// <summary>
    /// The checks run in order and stop at the first failure, so at most one message is queued. For
    /// example, phone "12345" has length 5 and fails with the invalid-phone message, and the first
    /// name is never checked. Length counts characters rather than digits, so "555-123-45" passes.
    /// A null CustomerInfo returns true.
    /// </summary>
    private bool ValidateBasicInfo()
    {
        bool success = true;

        if (viewModel.CustomerInfo != null)
        {
            if (string.IsNullOrWhiteSpace(viewModel.CustomerInfo.Phone))
            {
                success = false;
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Customer Phone is Required");
            }
            else if (!string.IsNullOrWhiteSpace(viewModel.CustomerInfo.Phone) && viewModel.CustomerInfo.Phone.Length != 10)
            {
                success = false;
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Invalid Phone number. Shall be of exact 10 digits");
            }

            else if (string.IsNullOrWhiteSpace(viewModel.CustomerInfo.FirstName))
            {
                success = false;
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Customer First Name is Required");
            }
        }

        return success;
    }

    private bool ValidateDeliveryAddress()
    {
        bool success = true;

        // Fails when the needed address is missing. In picker mode that means SelectedAddress is
        // null. In manual mode it means DeliveryAddress is null or its Address text is blank. For
        // example, manual mode with Address "   " fails.
        if ((!viewModel.ShowAddressControls && viewModel.SelectedAddress == null) ||
            (viewModel.ShowAddressControls && (viewModel.DeliveryAddress == null || string.IsNullOrWhiteSpace(viewModel.DeliveryAddress.Address))))
        {
            success = false;
            messageStateManager.HasError = true;
            messageStateManager.MessageQueue.Enqueue("Customer Delivery Address is Required");
        }

        return success;
    }
}
