/*
 * Returns the manager approval view to slide 0, undoing ItemWasteCommand's move to slide 1. The
 * passcode, waste flag and other fields are left unchanged.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ManagerApprovalBackCommand : BaseCommand
    {
        private readonly ManagerApprovalViewModel viewModel;
        public ManagerApprovalBackCommand(ManagerApprovalViewModel viewModel, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            viewModel.currentSlide = 0;
        }
    }
}
