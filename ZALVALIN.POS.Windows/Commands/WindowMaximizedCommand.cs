/*
 * Toggles the window between maximized and normal through the shared window state manager.
 */
using ZALVALIN.POS.Windows.Stores;
using System.Windows;

namespace ZALVALIN.POS.Windows.Commands
{
    public class WindowMaximizedCommand : BaseCommand
    {
        public WindowMaximizedCommand(IWindowStateManager windowStateManager) : base(windowStateManager)
        {
        }

        public override void Execute(object parameter)
        {
            // Only Maximized maps to Normal, so a minimized or normal window becomes Maximized.
            windowStateManager.WindowState = windowStateManager.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        }
    }
}
