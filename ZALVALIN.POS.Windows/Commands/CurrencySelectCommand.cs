/*
 * Sets the payment amount from a tapped currency button. The parameter must be a CurrencyNote.
 * Balance copies the view model's Balance, BalanceRound copies BalanceRound, and any other note is
 * cast to decimal, so its numeric enum value becomes the amount. Anything else, including null, is
 * ignored.
 */
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class CurrencySelectCommand : BaseCommand
    {
        private readonly RecievePaymentViewModel viewModel;
        private readonly IOrderStore orderStateManager = null;
        public CurrencySelectCommand(RecievePaymentViewModel viewModel, IOrderStore orderStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            if (parameter != null && parameter is CurrencyNote)
            {
                if ((CurrencyNote)parameter == CurrencyNote.Balance)
                {
                    viewModel.Amount = viewModel.Balance;
                }
                else if((CurrencyNote)parameter== CurrencyNote.BalanceRound)
                {
                    viewModel.Amount = viewModel.BalanceRound;
                }
                else
                {
                    viewModel.Amount = (decimal)(CurrencyNote)parameter;
                }
            }
        }
    }
}
