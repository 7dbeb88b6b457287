/*
 * Empties the passcode on the staff login view model and ignores the command parameter. It uses
 * the parameterless base constructor.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
	public class ClearPassCodeCommand : BaseCommand
	{
		private StaffLoginViewModel viewModel;
		public ClearPassCodeCommand(StaffLoginViewModel viewModel):base()
        {
			this.viewModel = viewModel;
		}

		public override void Execute(object parameter)
		{
			viewModel.PassCode = string.Empty;
		}
	}
}
