/*
 * Looks up orders by the number typed into the all-orders view model and replaces the view model's
 * Orders with the result. searchType is set to OrderId first. The lookup runs only when a staff
 * member is signed in. A failed response goes to the response handler, and Orders is still updated
 * from whatever data it carries.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.ObjectModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SearchOrderCommand : BaseAsyncCommand
    {
        private readonly AllOrdersViewModel viewModel;
        private readonly IMenuHttpService menuService;
        private readonly IResponseHandler responseHandler;

        public SearchOrderCommand(AllOrdersViewModel viewModel,
            IMenuHttpService menuService,
            IRenavigator renavigator,
            IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            IWindowStateManager windowStateManager,
            IResponseHandler responseHandler) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.menuService = menuService;
            this.viewModel = viewModel;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public async override Task ExecuteAsync()
        {
            viewModel.searchType = AllOrdersViewModel.OrderSearchType.OrderId;
            if (authenticator.CurrentStaff != null)
            {
                RequestResponse<List<OrderDetails>>? response = await menuService.GetByOrderNo(viewModel.OrderNo);
                // A null response skips the handler and is then treated like an empty result.
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse<List<OrderDetails>>(response);
                }

                var listOrder = response?.data;

                // A missing or empty result sets Orders to null rather than to an empty
                // collection, so bindings on Orders see null.
                if (listOrder != null && listOrder.Count > 0)
                {
                    viewModel.Orders = new ObservableCollection<OrderDetails>(listOrder);
                }
                else
                {
                    viewModel.Orders = null;
                }
            }
        }
    }
}
