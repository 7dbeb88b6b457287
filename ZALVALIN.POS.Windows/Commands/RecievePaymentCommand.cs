/*
 * Records a payment on the current order from the receive-payment view model. Execute first sets
 * the view model's isRoundedOff flag. It then rejects amounts of zero or less. For cash, it checks
 * that the cash already paid plus this amount passes the helper's round-off check. Only then does
 * it call RecievePayment on the order store and renavigate.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class RecievePaymentCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly RecievePaymentViewModel viewModel = null;
        private readonly IHelperService helperService = null;

        /// <summary>
        /// The base receives null for the authenticator and the window state manager; this command
        /// uses neither.
        /// </summary>
        public RecievePaymentCommand(RecievePaymentViewModel viewModel,
            IOrderStore orderStateManager,
            IRenavigator renavigator,
            IHelperService helperService,
            IMessageStateManager messageStateManager) : base(null, renavigator, messageStateManager, null)
        {
            this.orderStateManager = orderStateManager;
            this.viewModel = viewModel;
            this.helperService = helperService;
        }

        public override void Execute(object parameter)
        {
            // The flag becomes false whenever Amount differs from BalanceRound, and true only when
            // they match in Cash mode; a match in any other mode leaves the previous value.
            if(viewModel.Amount != viewModel.BalanceRound)
            {
                viewModel.isRoundedOff = false;
            }else if (viewModel.Amount == viewModel.BalanceRound && viewModel.PaymentMode == PaymentMode.Cash)
            {
                viewModel.isRoundedOff = true;
            }

            if (viewModel.Amount > 0.00M)
            {
                if (ValidateIsCorrectRoundOffCashAmount(viewModel.Amount))
                {
                    orderStateManager.RecievePayment(viewModel.PaymentMode, viewModel.Amount, viewModel.Balance,viewModel.isRoundedOff);
                    renavigator.Renavigate();
                }
                else
                {
                    messageStateManager.ShowError("Total Cash Recieved is not in correct round off format. Round Off it properly");
                }
            }
            else
            {
                messageStateManager.ShowError("Please enter valid amount");
            }
        }

        /// <summary>
        /// Non-cash modes always pass. For cash, earlier cash payments and the new amount are
        /// checked together: 10.00 already paid in cash plus 5.00 now checks 15.00.
        /// </summary>
        private bool ValidateIsCorrectRoundOffCashAmount(decimal amount)
        {
            bool isCorrect = true;
            if (viewModel.PaymentMode == PaymentMode.Cash)
            {
                decimal totalAmount = 0.00M;

                // A null or empty payment list, or one with no cash entries, leaves the total at
                // 0, so only the new amount is checked.
                if (orderStateManager.Order.listPayment != null && orderStateManager.Order.listPayment.Count > 0 && orderStateManager.Order.listPayment.Any(x => x.PaymentMode == PaymentMode.Cash))
                {
                    totalAmount = orderStateManager.Order.listPayment.Where(x => x.PaymentMode == PaymentMode.Cash).Sum(x => x.Amount);
                }
                decimal total = totalAmount + amount;
                isCorrect = helperService.IsCorrectRoundOff(total);
            }

            return isCorrect;
        }
    }
}
