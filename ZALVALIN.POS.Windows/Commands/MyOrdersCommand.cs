/*
 * Switches the all-orders view to the Own search: it clears the order-number filter, reloads the
 * orders and the personal order stats in sequence, then sets searchType to Own.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MyOrdersCommand : BaseAsyncCommand
    {
        private readonly AllOrdersViewModel viewModel;

        public MyOrdersCommand(AllOrdersViewModel viewModel, IRenavigator renavigator, IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            viewModel.OrderNo = string.Empty;
            await viewModel.LoadOrders();
            await viewModel.LoadMyOrderStats();
            // searchType only becomes Own after both loads have completed.
            viewModel.searchType = AllOrdersViewModel.OrderSearchType.Own;
        }

    
    }
}
