/*
 * Opens an order chosen from the all-orders list. The order is looked up by id in the view model's
 * Orders, a lock is requested for it in the Order form, and the order is opened only if the lock
 * succeeds. In that case, the app-wide order type and the type's order store are set up with that
 * order's id, auto-logout is stopped and the navigator moves on. A refused or missing lock
 * response goes to the response handler and the message state manager instead.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderDetailsCommand : BaseAsyncCommand<int>
    {
        private readonly IAppStateManager appStateManager;
        private readonly IOrderService orderService = null!;
        private IOrderStore orderStateManager = null!;
        private AllOrdersViewModel viewModel;
        private readonly IHelperService helperService;
        private readonly Navigators.IRenavigator renavigator;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Maps an order type to the order store that holds that type's working order.
        /// </summary>
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        /// <summary>
        /// Gives the order object that becomes the store's current order for a type; only its id is
        /// filled in here.
        /// </summary>
        private readonly Func<enumOrderType, ZALVALIN.Domain.Desktop.Models.IOrder> currentOrderResolver = null!;

        /// <summary>
        /// The base constructor gets null for its navigator argument, so navigation uses the
        /// navigator kept in this class's own field.
        /// </summary>
        public OrderDetailsCommand(AllOrdersViewModel viewModel, IWindowStateManager windowStateManager, IAppStateManager appStateManager, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IHelperService helperService, Navigators.IRenavigator renavigator, Func<enumOrderType, ZALVALIN.Domain.Desktop.Models.IOrder> currentOrderResolver
            , IOrderService orderService, IAuthenticator authenticator, IMessageStateManager messageStateManager, IResponseHandler responseHandler) : base(authenticator, null, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.appStateManager = appStateManager;
            this.helperService = helperService;
            this.renavigator = renavigator;
            this.currentOrderResolver = currentOrderResolver;
            this.orderService = orderService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute(int parameter)
        {
            // The command is enabled only while the base class tracks no running tasks, so a
            // second open cannot start while one is in flight.
            return runningTasks.Count == 0;
        }

        public async override Task ExecuteAsync(int id)
        {
            // Ids of zero or below are ignored and nothing happens.
            if (id > 0)
            {
                // A snapshot of Orders is searched, and the first order with a matching id wins;
                // an unknown id leaves the command doing nothing.
                var order = viewModel.Orders.ToList().Where(x => x.id == id).FirstOrDefault();
                if (order is not null)
                {
                    // The raw OrderType is converted through the helper service, both here and
                    // when the app state is set below, so the lock and the store use the same type
                    // value.
                    var lockDetails = authenticator.GetOrderLockModel(order.id, helperService.GetOrderType(order.OrderType), (int)Domain.Desktop.Models.enumCurrentForm.Order);
                    if (lockDetails is not null)
                    {
                        var lockRespose = await orderService.Lock(lockDetails);
                        if (lockRespose is not null && lockRespose.status)
                        {
                            // The order type is set first, because the store and the current order
                            // are both resolved from it.
                            appStateManager.OrderType = helperService.GetOrderType(order.OrderType);
                            orderStateManager = orderStateManagerResolver.Invoke(appStateManager.OrderType);
                            orderStateManager.Order = currentOrderResolver.Invoke(appStateManager.OrderType);
                            // Only the id is assigned, so the new current order points at the
                            // selected order.
                            orderStateManager.Order.id = id;

                            // Auto-logout is unscheduled and cancelled before navigation so the
                            // order screen is not interrupted.
                            windowStateManager.UnScheduleShowAutoLogout();
                            windowStateManager.CancelAutoLogout();
                            renavigator.Renavigate();

                        }
                        else
                        {
                            // A null response also takes this branch and is passed to both
                            // handlers as it is.
                            responseHandler.HandelErrorResponse(lockRespose);
                            messageStateManager.NotifyOrderLock(lockRespose);
                        }

                    }
                }

            }
        }
    }
}
