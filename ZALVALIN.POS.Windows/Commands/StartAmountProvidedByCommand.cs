/*
 * Stores the AmountBy enum parameter as an int in AmountProvidedBy, which StaffBankStartCommand
 * sends to StaffBankIn; other parameter types are ignored.
 */
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class StartAmountProvidedByCommand : BaseCommand
    {
        private StaffBankClockInViewModel viewModel;

        public StartAmountProvidedByCommand(StaffBankClockInViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            if (parameter is AmountBy)
            {
                viewModel.AmountProvidedBy = (int)parameter;
            }
        }
    }
}
