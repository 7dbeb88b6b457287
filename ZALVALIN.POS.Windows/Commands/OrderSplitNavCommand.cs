/*
 * Navigates through the injected renavigator each time it runs, with no checks and no order
 * handling; null is passed as the base constructor's first argument.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderSplitNavCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        public OrderSplitNavCommand(IOrderStore orderStateManager, IRenavigator renavigator)
       : base(null, renavigator)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
              renavigator.Renavigate();
        }
    }
}
