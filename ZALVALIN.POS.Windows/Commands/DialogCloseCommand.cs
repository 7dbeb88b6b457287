/*
 * Hides a dialog through the window state manager, using the identifier given at construction or
 * the fixed identifier "dialogData" when none was given.
 */
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DialogCloseCommand : BaseCommand
    {
        private readonly string identifier;

        public DialogCloseCommand(IWindowStateManager windowStateManager, string identifier = "") : base(windowStateManager)
        {
            this.identifier = identifier;
        }

        public override void Execute(object parameter)
        {
            // A null, empty or whitespace identifier falls back to "dialogData", which is the
            // identifier the discount dialogs are shown under. The command parameter is never
            // used.
            if (!string.IsNullOrWhiteSpace(identifier))
            {
                windowStateManager.HideDialog(identifier);
            }
            else
            {
                windowStateManager.HideDialog("dialogData");
            }
        }
    }
}
