/*
 * Shows one order in a maximized window and offers print, edit, settle, back and void actions on
 * it. The constructor wires the window, clears the order store's settle state and builds every
 * command, then starts InitializeAsync and keeps its task in Initialization. InitializeAsync
 * fetches the order whose id the order store holds, publishes it through the order property,
 * decides whether settling is offered and starts a once-per-interval refresh of the order's
 * elapsed time. Dispose hides the "dialogData" dialog that ShowManagerApprovalDialog opens and
 * cancels that refresh.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class OrderDetailsViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IOrderStore orderStateManager;
        private readonly IHelperService helperService;
        private readonly IOrderService orderService;
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IAppStateManager appStateManager;
        private readonly IAuthenticator authenticator;
        private readonly IRecursiveTaskScheduler recursiveTaskScheduler;
        private readonly IResponseHandler responseHandler;

        /// <summary>
        /// Created only when the order loads successfully, so it stays null if loading fails or
        /// returns null; Dispose checks for that before cancelling.
        /// </summary>
        CancellationTokenSource ctUpdateOrderElapsedTime;
        /// <summary>
        /// Interval handed to RunPeriodicAsync for the elapsed-time refresh; the name gives it in
        /// seconds.
        /// </summary>
        private const int updateOrderElapsedTimeSeconds = 1;

        /// <summary>
        /// Holds the task started in the constructor, so callers can await it to know loading has
        /// finished and to see any exception it raised.
        /// </summary>
        public Task Initialization { get; private set; }
        private IOrder _order;
        /// <summary>
        /// Raises change notification when assigned, so the bound view updates once InitializeAsync
        /// stores the fetched order.
        /// </summary>
        public IOrder order
        {
            get { return _order; }
            set
            {
                _order = value;
                NotifyPropertyChanged(nameof(order));
            }
        }

        /// <summary>
        /// Passed as the identifier of the manager approval request for voiding; nothing in this
        /// class assigns it.
        /// </summary>
        public int Order { get; set; }
        public int OrderType { get; set; }

        public ICommand PrintSendCommand { get; }
        public ICommand OrderPrintCommand { get; }
        public ICommand OrderEditCommand { get; }

        public ICommand OrderSettleNavCommand { get; }
        public ICommand OrderBackCommand { get; }

        public ICommand OrderVoidCommand { get; set; }

        private bool _EnableVoidBtn;
        /// <summary>
        /// Setter raises change notification so bound controls update.
        /// </summary>
        public bool EnableVoidBtn
        {
            get { return _EnableVoidBtn; }
            set
            {
                _EnableVoidBtn = value;
                NotifyPropertyChanged(nameof(EnableVoidBtn));
            }
        }

        private bool _showSettleButton;
        /// <summary>
        /// Set twice: first from staff level alone in the constructor, then again from order status
        /// and staff level once the order is loaded.
        /// </summary>
        public bool showSettleButton
        {
            get { return _showSettleButton; }
            set
            {
                _showSettleButton = value;
                NotifyPropertyChanged(nameof(showSettleButton));
            }
        }

        public OrderDetailsViewModel(IRenavigator menuRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IHelperService helperService,
            IViewModelFactory viewModelFactory, INavigator navigator, IAppStateManager appStateManager,
            IOrderService orderService, IRenavigator allOrdersRenavigator, IRenavigator settleOrderRenavigator,
            IAuthenticator authenticator, ISlipHttpService slipService, 
            Func<PrinterModel, IPOSPrinter> printerServiceResolver, IMessageStateManager messageStateManager,
            IRecursiveTaskScheduler recursiveTaskScheduler, IResponseHandler responseHandler)
        {
            this.appStateManager = appStateManager;
            this.helperService = helperService;
            this.windowStateManager = windowStateManager;
            windowStateManager.WindowState = WindowState.Maximized;
            windowStateManager.WindowBorderThickness = new Thickness(5);
            this.responseHandler = responseHandler;
            this.orderService = orderService;
            // The store is chosen by the current order type; the edit and settle commands are
            // built from a fresh resolver call with the same type.
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
            this.recursiveTaskScheduler = recursiveTaskScheduler;
            this.authenticator = authenticator;
            this.messageStateManager = messageStateManager;

            PrintSendCommand = new OrderPrintCommand(windowStateManager, appStateManager, orderService, messageStateManager, allOrdersRenavigator, orderStateManagerResolver, slipService, printerServiceResolver, responseHandler);
            OrderPrintCommand = new OrderPrintCommand(windowStateManager, appStateManager, orderService, messageStateManager, allOrdersRenavigator, orderStateManagerResolver, slipService, printerServiceResolver, responseHandler);
            OrderEditCommand = new OrderEditCommand(
                windowStateManager, orderStateManagerResolver(appStateManager.OrderType),
                menuRenavigator, orderService, authenticator, messageStateManager, responseHandler);

            OrderSettleNavCommand = new OrderSettleNavCommand(windowStateManager, orderStateManagerResolver(appStateManager.OrderType),
                settleOrderRenavigator, orderService, authenticator, messageStateManager, responseHandler);
            OrderBackCommand = new OrderBackCommand(windowStateManager, allOrdersRenavigator, authenticator, messageStateManager,
                orderStateManagerResolver, orderService, appStateManager, responseHandler);

            // Takes this view model so the void command can work with it, such as through
            // ShowManagerApprovalDialog.
            OrderVoidCommand = new OrderVoidNavCommand(this, orderStateManager, windowStateManager,
                orderService, authenticator, messageStateManager, responseHandler);

            // Clears settle state left in the store before this order's details are shown.
            orderStateManager.ClearOrderSettleState();
            // A null CurrentStaff makes the lifted comparison false, so the button stays hidden;
            // for example, LevelId 3 shows it and LevelId 2 hides it.
            showSettleButton = authenticator.CurrentStaff?.LevelId > 2;

            // Started without awaiting, since a constructor cannot await; results arrive later
            // through the order property.
            Initialization = InitializeAsync();
        }

        /// <summary>
        /// Builds the view model with the same arguments as the constructor and adds nothing else.
        /// </summary>
        public static OrderDetailsViewModel CreateInstance(IRenavigator menuRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IHelperService helperService, 
            IViewModelFactory viewModelFactory, INavigator navigator, IAppStateManager appStateManager,
            IOrderService orderService, IRenavigator allOrdersRenavigator, IRenavigator settleOrderRenavigator,
            IAuthenticator authenticator, ISlipHttpService slipService,
            Func<PrinterModel, IPOSPrinter> printerServiceResolver, IMessageStateManager messageStateManager,
            IRecursiveTaskScheduler recursiveTaskScheduler, IResponseHandler responseHandler)
        {
            var orderDetailsViewModel = new OrderDetailsViewModel(menuRenavigator, windowStateManager, orderStateManagerResolver, helperService,
                viewModelFactory, navigator, appStateManager, orderService, allOrdersRenavigator, settleOrderRenavigator, authenticator, slipService, printerServiceResolver,
                messageStateManager, recursiveTaskScheduler, responseHandler);
            return orderDetailsViewModel;
        }

        private async Task InitializeAsync()
        {
            windowStateManager.ScheduleShowAutoLogout();
            // The id comes from the order already held in the order store and is converted to int
            // for the service call.
            RequestResponse<IOrder> response = await orderService.GetOrder(Convert.ToInt32(orderStateManager.Order.id), appStateManager.OrderType);

            // A null response skips both branches: no order is shown and no error is reported.
            if (response != null && response.status)
            {
                var data = response.data;
                // The store receives the fetched order first, and its OrderTaxes are read only
                // after that and copied onto the order.
                orderStateManager.SetOrderOnView(data);
                data.listTax = orderStateManager.OrderTaxes;
                order = data;

                // Settling is offered only while the status is ordered below Settled and the staff
                // level is above 2; for example, a level 3 user sees it for an unsettled order but
                // not for a settled one.
                showSettleButton = (order.OrderStatus < enumOrderStatus.Settled && authenticator.CurrentStaff?.LevelId > 2);
                ScheduleOrderElapsedTimeUpdate();
            }

            else if (response != null && !response.status)
                responseHandler.HandelErrorResponse(response);
        }

        private void ScheduleOrderElapsedTimeUpdate()
        {
            ctUpdateOrderElapsedTime = new CancellationTokenSource();
            // Not awaited; the scheduler keeps calling UpdateOrderElapsedTime until the token is
            // cancelled in Dispose.
            recursiveTaskScheduler.RunPeriodicAsync(UpdateOrderElapsedTime, updateOrderElapsedTimeSeconds, ctUpdateOrderElapsedTime.Token);
        }

        private void UpdateOrderElapsedTime()
        {
            // Guards against a tick running while no order is set.
            if (order != null)
            {
                // Recomputed from the order date on each tick, so the shown elapsed time advances
                // once per interval.
                order.ElapsedTime = helperService.GetElapsedTime(order.OrderDate);
            }
        }

        public void ShowManagerApprovalDialog()
        {
            // The factory's dialog view model is stored on the navigator and then cast to the
            // approval type.
            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.ManagerApprovalView);
            ManagerApprovalViewModel ApprovalViewModel = (ManagerApprovalViewModel)(object)navigator.DialogViewModel;
            if (ApprovalViewModel != null)
            {
                // Marks the approval as a void for the order number held in Order.
                ApprovalViewModel.identifier = Order;
                ApprovalViewModel.modificationType = ModificationType.VoidOrder;
            }
            ManagerApprovalView ApprovalView = new ManagerApprovalView() { DataContext = ApprovalViewModel };
            // Opened under the "dialogData" identifier, the same one Dispose hides.
            windowStateManager.ShowDialog(ApprovalView, "dialogData");
        }

        ~OrderDetailsViewModel()
        {
            // Runs the same cleanup as an explicit Dispose when the object is collected.
            Dispose();
        }

        public override void Dispose()
        {
            // Closes any approval dialog opened by ShowManagerApprovalDialog.
            windowStateManager.HideDialog("dialogData");

            if (ctUpdateOrderElapsedTime != null)
                ctUpdateOrderElapsedTime.Cancel();
            base.Dispose();
        }
    }
}
