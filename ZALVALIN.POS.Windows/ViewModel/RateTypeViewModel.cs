/*
 * Backs the dialog that chooses whether gratuity is entered as a percent or a value. The order
 * store is resolved once for the app's current order type. It is handed to RateTypeSelectCommand
 * along with the gratuity renavigator and window state manager. DialogCloseCommand closes the
 * dialog through that same window state manager.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Gratuity as a percent or a value, then on to the gratuity amount
    /// </summary>
    public class RateTypeViewModel : BaseViewModel
    {
        public ICommand RateTypeSelectCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public RateTypeViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator gratuityRenavigator, IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
            RateTypeSelectCommand = new RateTypeSelectCommand(orderStateManagerResolver(appStateManager.OrderType), gratuityRenavigator, windowStateManager);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }
    }
}
