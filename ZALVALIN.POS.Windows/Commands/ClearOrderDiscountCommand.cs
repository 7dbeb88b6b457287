/*
 * Clears the whole-order discount in the order store and closes the dialogData dialog. Unlike
 * applying a discount, it runs with no checks and ignores the command parameter.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClearOrderDiscountCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        public ClearOrderDiscountCommand(IOrderStore orderStateManager, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            orderStateManager.ClearOrderDiscount();
            windowStateManager.HideDialog("dialogData");
        }
    }
}
