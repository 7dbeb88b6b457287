/*
 * Shows the staff member's orders and order statistics, refreshes the list in the background, and
 * holds the commands that start dine-in, take-away, drive-thru and delivery orders, open order
 * details, exit and switch searches. The constructor starts InitializeAsync without waiting for it
 * and keeps its task in Initialization. That task loads the staff member's stats, then their
 * orders, then hands AutoRefreshOrders to the recursive task scheduler. Each refresh reads
 * searchType to pick the own, all or by-number source and recomputes elapsed times. Dispose, also
 * called from the finalizer, cancels the refresh token.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using Microsoft.Extensions.Configuration;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class AllOrdersViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IMenuHttpService menuService;
        private readonly IAuthenticator authenticator;
        private readonly IHelperService helperService;
        private readonly IRecursiveTaskScheduler recursiveTaskScheduler;
        private readonly ISyncDataService syncDataService;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Created by ScheduleOrderRefresh, so it stays null until initialization reaches that
        /// step; Dispose therefore cancels it null-safely.
        /// </summary>
        CancellationTokenSource csOrderRefresh;
        /// <summary>
        /// Value passed to the scheduler together with AutoRefreshOrders as the job's interval
        /// argument.
        /// </summary>
        private const int AutoRefreshSeconds = 1;


        /// <summary>
        /// Task of the initialization started in the constructor; callers can await it to observe
        /// completion or exceptions, which the constructor itself never sees.
        /// </summary>
        public Task Initialization { get; private set; }

        public ICommand DineInOrderCommand { get; }
        public ICommand TakeAwayOrderCommand { get; }
        public ICommand DriveThruOrderCommand { get; }
        public ICommand DeliveryOrderCommand { get; }
        public ICommand OrderDetailsCommand { get; }
        public ICommand ExitCommand { get; }
        public ICommand MyOrdersCommand { get; }
        public ICommand AllOrdersCommand { get; }
        public ICommand SearchOrderCommand { get; }

        private string _OrderNo;

        public string OrderNo
        {
            get { return _OrderNo; }
            set
            {
                _OrderNo = value;
                NotifyPropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Selects the source AutoRefreshOrders queries: All calls GetAllOrders, Own reloads
        /// through LoadOrders, and OrderId looks up whatever OrderNo currently holds.
        /// </summary>
        public enum OrderSearchType
        {
            All = 1,
            Own = 2,
            OrderId = 3
        }

        private ObservableCollection<OrderStats> _OrderStat { get; set; }
        private ObservableCollection<OrderDetails> _Orders { get; set; }
        public ICommand DisplayTypeSelectCommand { get; }

        private enumOrderType _CurrentOrderType;

        public enumOrderType CurrentOrderType
        {
            get { return _CurrentOrderType; }
            set
            {
                _CurrentOrderType = value;
                NotifyPropertyChanged("CurrentOrderType");
            }
        }

        /// <summary>
        /// Public field with no change notification, read afresh on each refresh tick, so a new
        /// value takes effect at the next tick; the constructor starts it at Own.
        /// </summary>
        public OrderSearchType searchType;

        public AllOrdersViewModel(IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            IRenavigator orderDetailsRenavigator,
            IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IHelperService helperService,
            Func<enumOrderType, IOrder> CurrentOrderResolver,
            IViewModelFactory viewModelFactory,
            INavigator navigator,
            IAppStateManager appStateManager,
            IMenuHttpService menuService,
            IRenavigator pinRenavigator,
            IRenavigator tablesRenavigator,
            IRenavigator customerInfoRenavigator,
            IRenavigator menuRenavigator,
            IOrderService orderService,
            IRecursiveTaskScheduler recursiveTaskScheduler,
            ISyncDataService syncDataService,
            IResponseHandler responseHandler
           )
        {
            this.menuService = menuService;
            this.authenticator = authenticator;
            this.helperService = helperService;
            this.syncDataService = syncDataService;
            this.windowStateManager = windowStateManager;
            this.recursiveTaskScheduler = recursiveTaskScheduler;
            this.responseHandler = responseHandler;

            DisplayTypeSelectCommand = new DisplayTypeSelectCommand(this);
            // Each order-type command gets the store resolved for its own type, while
            // OrderDetailsCommand below receives the resolver itself and can pick a store later.
            DineInOrderCommand = new DineInOrderCommand(authenticator, messageStateManager, tablesRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DineIn), helperService, CurrentOrderResolver, viewModelFactory, appStateManager);

            TakeAwayOrderCommand = new TakeAwayOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.TakeAway), helperService, CurrentOrderResolver, appStateManager, viewModelFactory);
            DriveThruOrderCommand = new DriveThruOrderCommand(authenticator, messageStateManager, menuRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.DriveThru), helperService, CurrentOrderResolver, appStateManager, viewModelFactory);
            DeliveryOrderCommand = new DeliveryOrderCommand(authenticator, messageStateManager, customerInfoRenavigator, windowStateManager, orderStateManagerResolver(enumOrderType.Delivery), helperService, CurrentOrderResolver, appStateManager, viewModelFactory);

            OrderDetailsCommand = new OrderDetailsCommand(this, windowStateManager, appStateManager, orderStateManagerResolver, helperService, orderDetailsRenavigator, CurrentOrderResolver, orderService, authenticator, messageStateManager, responseHandler);
            // Exit reuses LogoutCommand with no account view model, and its store is resolved from
            // the order type current at construction.
            ExitCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);

            MyOrdersCommand = new MyOrdersCommand(this, null, authenticator, messageStateManager, windowStateManager);
            AllOrdersCommand = new AllOrdersCommand(this, menuService, null, authenticator, messageStateManager, windowStateManager, responseHandler);
            SearchOrderCommand = new SearchOrderCommand(this, menuService, null, authenticator, messageStateManager, windowStateManager, responseHandler);

            searchType = OrderSearchType.Own;
            // Not awaited: the constructor returns while loading continues, so Orders and
            // OrderStat can still be null when the view first binds.
            Initialization = InitializeAsync();
        }

        public static AllOrdersViewModel CreateInstance(IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            IRenavigator renavigator,
            IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IHelperService helperService,
            Func<enumOrderType, IOrder> CurrentOrderResolver,
            IViewModelFactory viewModelFactory,
            INavigator navigator,
            IAppStateManager appStateManager,
            IMenuHttpService menuService,
            IRenavigator pinRenavigator,
            IRenavigator tablesRenavigator,
            IRenavigator customerInfoRenavigator,
            IRenavigator menuRenavigator,
            IOrderService orderService,
            IRecursiveTaskScheduler recursiveTaskScheduler,
            ISyncDataService syncDataService,
            IResponseHandler responseHandler
            )
        {
            // Forwards every argument by name; the renavigator parameter becomes the order-details
            // renavigator.
            AllOrdersViewModel allOrdersViewModel = new AllOrdersViewModel(authenticator: authenticator,
                  messageStateManager: messageStateManager,
                  orderDetailsRenavigator: renavigator,
                  windowStateManager: windowStateManager,
                  orderStateManagerResolver: orderStateManagerResolver,
                  helperService: helperService,
                  CurrentOrderResolver: CurrentOrderResolver,
                  viewModelFactory: viewModelFactory,
                  navigator: navigator,
                  appStateManager: appStateManager,
                  menuService: menuService,
                  pinRenavigator: pinRenavigator,
                  tablesRenavigator: tablesRenavigator,
                  customerInfoRenavigator: customerInfoRenavigator,
                  menuRenavigator: menuRenavigator,                  
                  orderService: orderService,
                  recursiveTaskScheduler: recursiveTaskScheduler,
                  syncDataService: syncDataService,
                  responseHandler: responseHandler
                  );
            return allOrdersViewModel;
        }

        private async Task InitializeAsync()
        {
            // The window state manager is prepared before any network call. Stats and orders then
            // load one after the other, and the refresh job starts only after the first order list
            // is set, so the first tick follows it.
            windowStateManager.ShowMessageBox = true;
            windowStateManager.ScheduleSyncDataNotification();
            windowStateManager.ScheduleShowAutoLogout();
            await LoadMyOrderStats();
            await LoadOrders();
            await ScheduleOrderRefresh();
        }


        private async Task ScheduleOrderRefresh()
        {
            // A fresh token source each time a schedule starts; its token is what Dispose cancels
            // to stop the job.
            this.csOrderRefresh = new CancellationTokenSource();
            await recursiveTaskScheduler.RunJobAsync(AutoRefreshOrders, AutoRefreshSeconds, csOrderRefresh.Token);
        }

        public ObservableCollection<OrderDetails> Orders
        {
            get { return _Orders; }
            set
            {
                _Orders = value;
                NotifyPropertyChanged("Orders");
            }
        }

        public ObservableCollection<OrderStats> OrderStat
        {
            get { return _OrderStat; }
            set
            {
                _OrderStat = value;
                NotifyPropertyChanged("OrderStat");
            }
        }

        public async Task LoadMyOrderStats()
        {
            var response = await menuService.GetMyOrdersStat();
            // A null response matches neither branch and a failed one only reports the error, so
            // in those cases, and when data is null, the previous OrderStat stays in place.
            if (response != null && !response.status)
            {
                responseHandler.HandelErrorResponse(response);
            }
            else if (response?.data != null)
            {
                OrderStat = new ObservableCollection<OrderStats>(response?.data);
            }
        }

        public async Task LoadOrderStats()
        {
            // Same flow as LoadMyOrderStats, reading the all-orders statistics instead.
            var response = await menuService.GetOrdersStat();
            if (response != null && !response.status)
            {
                responseHandler.HandelErrorResponse(response);
            }
            else if (response?.data != null)
            {
                OrderStat = new ObservableCollection<OrderStats>(response?.data);
            }
        }

        public async Task LoadOrders()
        {
            // Without a signed-in staff member nothing is fetched and Orders is left as it was.
            if (authenticator.CurrentStaff != null)
            {
                var response = await menuService.GetMyOrders();
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
                else
                {
                    // Unlike the stats loaders, a null response reaches this branch and clears the
                    // list; an empty list also becomes null rather than an empty collection, for
                    // example zero orders gives Orders == null. Elapsed times are not set here, so
                    // after the initial load they stay unset until AutoRefreshOrders fills them
                    // in.
                    var listOrder = response?.data;
                    if (listOrder != null && listOrder.Count > 0)
                    {
                        Orders = new ObservableCollection<OrderDetails>(listOrder);
                    }
                    else
                    {
                        Orders = null;
                    }
                }

            }
        }

        private async Task AutoRefreshOrders()
        {
            if (searchType == OrderSearchType.Own)
            {
                await LoadOrders();
            }
            else if (searchType == OrderSearchType.All)
            {
                var response = await menuService.GetAllOrders();
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
                else
                {
                    // A null response clears the list, but an empty data list gives an empty
                    // collection, unlike LoadOrders; a failed response keeps the previous Orders.
                    Orders = response?.data != null ? new ObservableCollection<OrderDetails>(response.data) : null;
                }
            }
            else if (searchType == OrderSearchType.OrderId)
            {
                // Uses the OrderNo value current at this tick, so editing OrderNo while in OrderId
                // mode changes the next lookup.
                var response = await menuService.GetByOrderNo(OrderNo);
                if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
                else
                {
                    Orders = response?.data != null ? new ObservableCollection<OrderDetails>(response.data) : null;
                }
            }

            // Runs after every branch, including when an error kept the old list, so each shown
            // order's ElapsedTime is recomputed from its OrderDate once per tick.
            if (Orders != null && Orders.Count > 0)
            {
                for (int ctr = 0; ctr < Orders.Count; ctr++)
                {
                    Orders[ctr].ElapsedTime = helperService.GetElapsedTime(Orders[ctr].OrderDate);
                }
            }
        }

        /// <summary>
        /// Finalization goes through Dispose so the refresh is cancelled on that path as well.
        /// </summary>
        ~AllOrdersViewModel()
        {
            this.Dispose();
        }

        public override void Dispose()
        {
            // Cancelling the token is what ends the scheduled refresh; before ScheduleOrderRefresh
            // has run, the source is null and nothing is cancelled.
            csOrderRefresh?.Cancel();
            base.Dispose();
        }
    }
}
