/*
 * Closes the data dialog, then unlocks the one staff member whose id arrives as the command
 * parameter.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class UnlockUserCommand : BaseCommand
    {
        private readonly LockedUsersViewModel viewModel;

        public UnlockUserCommand(IWindowStateManager windowStateManager, LockedUsersViewModel viewModel) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override async void Execute(object parameter)
        {
            windowStateManager.HideDialog("dialogData");
            // A null or non-string parameter leaves the user locked, yet the dialog still closes.
            if (parameter is string staffId)
            {
                await viewModel.UnLock(staffId);
            }
        }
    }
}
