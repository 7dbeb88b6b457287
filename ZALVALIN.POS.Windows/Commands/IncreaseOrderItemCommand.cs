/*
 * Increments the quantity of one order item through the order store. The command parameter must be
 * a boxed int item id; null and any other type are ignored.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class IncreaseOrderItemCommand : BaseCommand
    {
        private readonly OrderViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;

        public IncreaseOrderItemCommand(OrderViewModel viewModel, IOrderStore orderStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            if (parameter is int)
            {
                var itemId = (int)parameter;
                orderStateManager.IncreaseQuantity(itemId);
            }
        }
    }
}
