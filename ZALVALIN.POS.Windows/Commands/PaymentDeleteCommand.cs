/*
 * Clears every payment from the current order, resets its round-off to zero, and reloads the
 * settle view so it shows the order with nothing paid.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Threading.Tasks;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PaymentDeleteCommand :BaseAsyncCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly SettleViewModel viewModel = null;
        public PaymentDeleteCommand(SettleViewModel viewModel, IOrderStore orderStateManager, IMessageStateManager messageStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.viewModel = viewModel;
            // messageStateManager is a base-class field that this constructor fills in.
            this.messageStateManager = messageStateManager;
        }
        public override bool CanExecute()
        {
            return true;
        }
        
        public override async Task ExecuteAsync()
        {
            orderStateManager.Order.listPayment = null;
            orderStateManager.Order.RoundOff = 0.00M;
            // Awaited after the reset, so the settle view reloads from an order that has no
            // payments and no round-off.
            await viewModel.InitializeAsync();
        }
    }
}
