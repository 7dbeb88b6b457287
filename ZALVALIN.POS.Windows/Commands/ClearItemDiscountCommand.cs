/*
 * Removes the discount from the single order item named by the item-discount view model's
 * itemIdentifier, then hides the dialogData dialog. It shares that view model type with the apply
 * command, so both act on the item it identifies.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClearItemDiscountCommand : BaseCommand
    {
        private readonly DiscountItemViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;
        public ClearItemDiscountCommand(DiscountItemViewModel viewModel, IOrderStore orderStateManager, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            orderStateManager.ClearItemDiscount(viewModel.itemIdentifier);
            windowStateManager.HideDialog("dialogData");
        }
    }
}
