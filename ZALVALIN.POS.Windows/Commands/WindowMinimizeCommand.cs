/*
 * Minimizes the window by setting the state held in the shared window state manager. The parameter
 * is ignored.
 */
using ZALVALIN.POS.Windows.Stores;
using System.Windows;

namespace ZALVALIN.POS.Windows.Commands
{
    public class WindowMinimizeCommand : BaseCommand
    {
        public WindowMinimizeCommand(IWindowStateManager windowStateManager) : base(windowStateManager)
        {
        }

        public override void Execute(object parameter)
        {
            windowStateManager.WindowState = WindowState.Minimized;
        }
    }
}
