/*
 * Handles the guest-count dialog for dine-in orders. Both commands resolve the dine-in order store
 * once, when they are constructed. EnterGuestCommand checks the entered guest count and writes it
 * to the current order and the store. It then closes the dialog for an order already saved with an
 * id, or navigates on for a new one. ExitGuestCommand clears the entry, then either closes the
 * dialog for a saved order or logs the user out.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public class EnterGuestCommand : BaseCommand
    {
        private readonly GuestViewModel viewModel;
        private readonly IOrderStore orderStateManager;

        public EnterGuestCommand(GuestViewModel viewModel, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAuthenticator authenticator,
            IRenavigator renavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            // The store is always the dine-in one, whatever order type is current. The casts in
            // Execute rely on this.
            orderStateManager = orderStateManagerResolver(enumOrderType.DineIn);
        }

        public override void Execute(object parameter)
        {
            // The text must parse as an int other than zero. For example, "4" is accepted, while
            // "0", "abc" and blank text raise the "Please enter Guests" error. Negative numbers
            // pass this check.
            if (!string.IsNullOrWhiteSpace(viewModel.Guests) && int.TryParse(viewModel.Guests, out int guestCount) && guestCount != 0)
            {
                // The count is written to the order only when one exists. It is always written to
                // the store, so an order created later can take it from there.
                if (orderStateManager.Order != null)
                    ((DineInOrder)orderStateManager.Order).Guest = viewModel.Guests;
                ((IDineInOrderStore)orderStateManager).Guests = viewModel.Guests;
                messageStateManager.HasError = false;
                // An id above zero means the order already exists. In that case only the dialog is
                // closed. A new order instead continues through navigation.
                if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
                {
                    new DialogCloseCommand(windowStateManager).Execute(null);
                }
                else
                {
                    renavigator.Renavigate();
                }
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Guests");
            }
        }
    }

    public class ExitGuestCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager;
        private readonly GuestViewModel viewModel;
        private ICommand LogoutCommand { get; set; }
        private ICommand DialogCloseCommand { get; set; }

        public ExitGuestCommand(GuestViewModel viewModel, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAuthenticator authenticator,
            IRenavigator renavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager, IOrderService orderService, IResponseHandler responseHandler) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            orderStateManager = orderStateManagerResolver(enumOrderType.DineIn);
            // The logout command is built once with the dine-in store and the services it needs,
            // and is reused on every Execute.
            LogoutCommand = new LogoutCommand(null, authenticator,
              windowStateManager, renavigator, messageStateManager, orderStateManagerResolver(enumOrderType.DineIn),
              orderService, responseHandler);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
            this.viewModel = viewModel;
        }
        public override void Execute(object parameter)
        {
            viewModel.Guests = string.Empty;
            // An order with an id above zero keeps the session and only closes the dialog. With no
            // saved order, leaving the guest dialog logs the user out.
            if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                DialogCloseCommand.Execute(null);
            }
            else
            {
                LogoutCommand.Execute(null);
            }
        }
    }
}
