/*
 * Closes the data dialog, then asks the locked-orders view model to unlock every listed order in a
 * single call, using each item's OrderId.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Linq;

namespace ZALVALIN.POS.Windows.Commands
{
    public class UnlockAllOrderCommand : BaseCommand
    {
        private readonly LockedOrdersViewModel viewModel;

        public UnlockAllOrderCommand(IWindowStateManager windowStateManager, LockedOrdersViewModel viewModel) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override async void Execute(object parameter)
        {
            windowStateManager.HideDialog("dialogData");
            // A null or empty list skips the unlock, but the dialog has already been closed.
            if (viewModel.listItem != null && viewModel.listItem.Count > 0)
            {
                await viewModel.UnLock(viewModel.listItem.Select(x => x.OrderId).ToList());
            }
        }
    }
}
