/*
 * Loads every order from the menu service into the all-orders screen, but only when a staff member
 * is signed in. Before fetching, it resets the order-number filter and sets the search type to
 * All. The command runs asynchronously through the base class, which also supplies the
 * authenticator. The view model ends up with either a new observable collection followed by a
 * stats reload, or null when no orders come back.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class AllOrdersCommand : BaseAsyncCommand
    {
        private readonly AllOrdersViewModel viewModel;
        private readonly IMenuHttpService menuService;
        private readonly IResponseHandler responseHandler;
        public AllOrdersCommand(AllOrdersViewModel viewModel        
            ,IMenuHttpService menuService
            ,IRenavigator renavigator
            ,IAuthenticator authenticator
            ,IMessageStateManager messageStateManager
            ,IWindowStateManager windowStateManager
            , IResponseHandler responseHandler):
            base(authenticator, renavigator, messageStateManager, windowStateManager)
            
        {
            this.menuService = menuService;
            this.viewModel = viewModel;            
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            // OrderNo is cleared before the staff check, so the filter text is reset even when no
            // one is signed in and nothing is fetched.
            viewModel.OrderNo = string.Empty;
            if(authenticator.CurrentStaff!=null)
            {
                viewModel.searchType = AllOrdersViewModel.OrderSearchType.All;
                var response =  await menuService.GetAllOrders();
                var listOrder = response?.data;

                // An error response is reported but execution carries on, so any data it holds
                // still reaches the branch below. A null response skips the handler and ends with
                // Orders set to null.
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }

                // Stats are reloaded only when at least one order arrived and Orders has already
                // been replaced. An empty or missing list skips the reload and clears Orders.
                if (listOrder != null && listOrder.Count > 0)
                {
                    viewModel.Orders = new System.Collections.ObjectModel.ObservableCollection<OrderDetails>(listOrder);
                    await viewModel.LoadOrderStats();
                }
                else
                {
                    viewModel.Orders = null;
                }
            }
        }
    }
}
