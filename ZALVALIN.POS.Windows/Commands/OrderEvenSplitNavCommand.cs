/*
 * Navigates to the even-split screen; the order store is received but not used when the command
 * runs.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderEvenSplitNavCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null!;

        public OrderEvenSplitNavCommand(IOrderStore orderStateManager, IRenavigator renavigator) : base(renavigator: renavigator)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            // Navigates whatever parameter is passed in.
            renavigator.Renavigate();
        }
    }
}
