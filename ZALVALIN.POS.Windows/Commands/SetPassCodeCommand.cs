/*
 * Appends each keypad press, passed as the string parameter, to the login view model's PassCode.
 */
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SetPassCodeCommand : BaseCommand
    {
        private StaffLoginViewModel viewModel;

        public SetPassCodeCommand(StaffLoginViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            // A parameter that is not a string makes the cast throw; a null parameter appends
            // nothing.
            viewModel.PassCode += (string)parameter;
        }
    }
}
