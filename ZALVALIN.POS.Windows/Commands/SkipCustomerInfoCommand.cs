/*
 * Skips entry of customer details. It resolves the order store for the app's current order type
 * and, when that store has an order, clears the customer info view model and marks the order as a
 * walk-in before renavigating.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SkipCustomerInfoCommand : BaseCommand
    {
        private readonly CustomerInfoViewModel viewModel;
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        /// <summary>
        /// Resolved again on each Execute, so it follows whatever OrderType the app state holds at
        /// that moment.
        /// </summary>
        private IOrderStore orderStateManager = null;
        private readonly IAppStateManager appStateManager;

        public SkipCustomerInfoCommand(CustomerInfoViewModel viewModel,
            IAuthenticator authenticator,
            IWindowStateManager windowStateManager,
            IRenavigator menuRenavigator,
            IMessageStateManager messageStateManager,
            IAppStateManager appStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver) : base(authenticator, menuRenavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.appStateManager = appStateManager;
        }

        public override void Execute(object parameter)
        {
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            if (orderStateManager.Order != null)
            {
                // The store is then cast to TakeAwayOrderStore and its order to TakeAwayOrder, so
                // any other store or order type throws after the view model has already been
                // cleared.
                this.viewModel.Clear();
                ((TakeAwayOrder)((TakeAwayOrderStore)orderStateManager).Order).IsWalkIn = true;
                renavigator.Renavigate();
            }
        }
    }
}
