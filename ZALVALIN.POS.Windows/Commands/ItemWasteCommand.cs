/*
 * Moves the manager approval view to slide 1. When the parameter is a bool, it also clears the
 * entered passcode and records whether the action is a waste. With any other parameter the slide
 * still changes and the earlier passcode and waste flag are kept.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ItemWasteCommand : BaseCommand
    {
        private readonly ManagerApprovalViewModel viewModel;
        public ItemWasteCommand(ManagerApprovalViewModel viewModel, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            if (parameter != null && parameter is bool)
            {
                var isWaste = (bool)parameter;
                viewModel.PassCode = string.Empty;
                viewModel.isWaste = isWaste;
            }
            viewModel.currentSlide = 1;
        }
    }
}
