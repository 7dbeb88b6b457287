/*
 * Recalculates the current order in the store after an item changes. It calls the item price
 * update, subtotal, order discount and tax steps in that sequence, and ignores the command
 * parameter.
 */
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ChangeOrderItemCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        public ChangeOrderItemCommand(IOrderStore orderStateManager)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            orderStateManager.UpdateItemPrice();
            orderStateManager.CalculateSubTotal();
            orderStateManager.UpdateOrderDiscount();
            orderStateManager.CalculateTax();
        }
    }
}
