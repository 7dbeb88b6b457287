/*
 * Stores the clicked payment mode as the current order's mode and then navigates. Any parameter
 * that is not a PaymentMode is ignored.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PaymentModeClickCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        /// <summary>
        /// Only the renavigator is given to the base; its first argument is null.
        /// </summary>
        public PaymentModeClickCommand(IOrderStore orderStateManager, IRenavigator renavigator) : base(null, renavigator)
        {
            this.orderStateManager = orderStateManager;
        }
        public override void Execute(object parameter)
        {
            if(parameter is PaymentMode)
            {
                orderStateManager.Order.currentPaymentMode = (PaymentMode)parameter;
                renavigator.Renavigate();
            }
        }
    }
}
