/*
 * Sets the rate type on the current order's gratuity from an enumRateType parameter, then hides
 * the "dialogData" dialog and renavigates; any other parameter, or no current order, does nothing.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class RateTypeSelectCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;

        public RateTypeSelectCommand(IOrderStore orderStateManager,
            IRenavigator renavigator,
            IWindowStateManager windowStateManager) : base(windowStateManager, renavigator)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {

            if (parameter != null && parameter is enumRateType)
            {
                if (orderStateManager.Order != null)
                {
                    // A new Gratuity replaces any existing one, so earlier gratuity values are
                    // dropped and only RateType is set.
                    orderStateManager.Order.Gratuity = new Gratuity(); 
                    orderStateManager.Order.Gratuity.RateType = (int)(enumRateType)parameter;
                    windowStateManager.HideDialog("dialogData");
                    renavigator.Renavigate();
                }
            }
        }
    }
}
