/*
 * Moves to whatever screen the injected renavigator targets. It ignores the command parameter and
 * runs no checks before navigating.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderDetailsBackCommand : BaseCommand
    {
        public OrderDetailsBackCommand(IWindowStateManager windowStateManager, IRenavigator renavigator) : base(windowStateManager, renavigator)
        {
        }

        public override void Execute(object parameter)
        {
            renavigator.Renavigate();
        }
    }
}
