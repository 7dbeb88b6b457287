/*
 * Closes the data dialog, then unlocks the one order whose number arrives as the command
 * parameter.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class UnlockOrderCommand : BaseCommand
    {
        private readonly LockedOrdersViewModel viewModel;

        public UnlockOrderCommand(IWindowStateManager windowStateManager, LockedOrdersViewModel viewModel) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override async void Execute(object parameter)
        {
            windowStateManager.HideDialog("dialogData");
            // A null or non-string parameter leaves the order locked, yet the dialog still closes.
            if (parameter is string orderNo)
            {
                await viewModel.UnLock(orderNo);
            }
        }
    }
}
