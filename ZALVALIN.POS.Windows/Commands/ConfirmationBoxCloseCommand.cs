/*
 * Closes whatever dialog is open on the dialogData host, the same host ConfirmationBoxOpenCommand
 * uses for its box. The parameter is ignored.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ConfirmationBoxCloseCommand : BaseCommand
    {
        public ConfirmationBoxCloseCommand(IWindowStateManager windowStateManager) : base(windowStateManager)
        {
        }

        public override void Execute(object parameter)
        {
            windowStateManager.HideDialog("dialogData");
        }
    }
}
