/*
 * Backs the settle screen for the order of the app's current order type. The constructor resolves
 * that order store and builds the commands around it, then snapshots the order and its totals
 * through InitializeAsync. The payment, gratuity, split, even-split and combine commands move to
 * their screens through their renavigators. OrderSettleCommand gets the order, sync, slip, printer
 * and response services, and OrderBackCommand returns to all orders. ShowRateTypeDialog opens the
 * gratuity rate type dialog by putting a new view model on the navigator and showing it in the
 * window's dialog host.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Settles the order: payments by mode, gratuity, balance and balance return, split/combine, then settle, print and sync
    /// </summary>
    public class SettleViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IOrderStore orderStateManager;
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;

        /// <summary>
        /// Already complete when the constructor finishes, because every step of InitializeAsync
        /// runs synchronously.
        /// </summary>
        public Task Initialization { get; private set; }

        private IOrder _order;
        /// <summary>
        /// This and the four figures below hold values read from the store. They change only when
        /// set again, for example by another InitializeAsync call, and each setter notifies the
        /// view.
        /// </summary>
        public IOrder order { get => _order; set { _order = value; NotifyPropertyChanged(nameof(order)); } }
        private decimal _paymentRecieved;
        public decimal paymentRecieved { get => _paymentRecieved; set { _paymentRecieved = value; NotifyPropertyChanged(nameof(paymentRecieved)); } }
        private decimal _gratuity;
        public decimal gratuity { get => _gratuity; set { _gratuity = value; NotifyPropertyChanged(nameof(gratuity)); } }
        private decimal _balance;
        public decimal balance { get => _balance; set { _balance = value; NotifyPropertyChanged(nameof(balance)); } }
        private decimal _balanceReturn;
        public decimal balanceReturn { get => _balanceReturn; set { _balanceReturn = value; NotifyPropertyChanged(nameof(balanceReturn)); } }

        public ICommand PaymentModeClickCommand { get; }
        public ICommand PaymentDeleteCommand { get; }
        public ICommand GratuityNavCommand { get; }
        public ICommand GratuityDeleteCommand { get; }
        public ICommand OrderSplitNavCommand { get; }
        public ICommand OrderEvenSplitNavCommand { get; }
        public ICommand OrderCombineNavCommand { get; }
        public ICommand OrderSettleCommand { get; }
        public ICommand OrderBackCommand { get; }

        public SettleViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, Func<enumOrderType, IOrder> CurrentOrderResolver, IViewModelFactory viewModelFactory,
            INavigator navigator, IAppStateManager appStateManager, IOrderService orderService, IRenavigator allOrdersRenavigator, IRenavigator orderSplitRenavigator,
            IRenavigator orderEvenSplitRenavigator, IRenavigator orderCombineRenavigator, IRenavigator gratuityRenavigator, IRenavigator discountRenavigator,
            IRenavigator recievePaymentRenavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager, IClockInService clockInService,
            IAuthenticator authenticator, ISyncDataService syncDataService, ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IHelperService helperService, IResponseHandler responseHandler)
        {
            // windowStateManager and messageStateManager are base class fields. They are set first
            // because ShowRateTypeDialog uses them and they are passed to several commands.
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            // Every command from here through OrderSettleCommand shares the one resolved order
            // store, so they all act on the order this screen shows.
            PaymentModeClickCommand = new PaymentModeClickCommand(orderStateManager, recievePaymentRenavigator);
            // The delete, gratuity and settle commands also receive this view model itself, not
            // copies of its figures.
            PaymentDeleteCommand = new PaymentDeleteCommand(this, orderStateManager, messageStateManager);
            GratuityNavCommand = new GratuityNavCommand(this, orderStateManager, gratuityRenavigator);
            GratuityDeleteCommand = new GratuityDeleteCommand(this, orderStateManager, messageStateManager);
            OrderSplitNavCommand = new OrderSplitNavCommand(orderStateManager, orderSplitRenavigator);
            OrderEvenSplitNavCommand = new OrderEvenSplitNavCommand(orderStateManager, orderEvenSplitRenavigator);
            OrderCombineNavCommand = new OrderCombineNavCommand(orderStateManager, orderCombineRenavigator);
            OrderSettleCommand = new OrderSettleCommand(this, windowStateManager, orderStateManager, orderService, allOrdersRenavigator, messageStateManager, syncDataService,
                authenticator, slipService, printerServiceResolver, helperService, responseHandler);
            // OrderBackCommand gets the resolver and app state manager rather than the already
            // resolved store.
            OrderBackCommand = new OrderBackCommand(windowStateManager, allOrdersRenavigator, authenticator, messageStateManager, orderStateManagerResolver, orderService, appStateManager, responseHandler);
            // Runs after the commands are built and completes synchronously, so the figures are
            // filled before the constructor returns.
            Initialization = InitializeAsync();
        }

        public static SettleViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, Func<enumOrderType, IOrder> CurrentOrderResolver, IViewModelFactory viewModelFactory,
            INavigator navigator, IAppStateManager appStateManager, IOrderService orderService, IRenavigator allOrdersRenavigator, IRenavigator orderSplitRenavigator,
            IRenavigator orderEvenSplitRenavigator, IRenavigator orderCombineRenavigator, IRenavigator gratuityRenavigator, IRenavigator discountRenavigator,
            IRenavigator recievePaymentRenavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager, IClockInService clockInService,
            IAuthenticator authenticator, ISyncDataService syncDataService, ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IHelperService helperService, IResponseHandler responseHandler)
        {
            return new SettleViewModel(orderStateManagerResolver, CurrentOrderResolver, viewModelFactory, navigator, appStateManager, orderService, allOrdersRenavigator,
                orderSplitRenavigator, orderEvenSplitRenavigator, orderCombineRenavigator, gratuityRenavigator, discountRenavigator, recievePaymentRenavigator,
                messageStateManager, windowStateManager, clockInService, authenticator, syncDataService, slipService, printerServiceResolver, helperService, responseHandler);
        }

        /// <summary>
        /// Public, so it can be called again to refresh the figures after the order changes; it
        /// always returns a completed task.
        /// </summary>
        public Task InitializeAsync()
        {
            order = orderStateManager.Order;
            paymentRecieved = orderStateManager.GetPaymentRecieved();
            gratuity = orderStateManager.GetGratuity();
            balance = orderStateManager.GetBalance();
            // With no order, the balance return shows 0.00 without asking the store. The other
            // three getters are called even when there is no order.
            balanceReturn = order != null ? orderStateManager.GetBalanceReturn() : 0.00m;
            return Task.CompletedTask;
        }

        public void ShowRateTypeDialog()
        {
            // The new view model is stored on the navigator before the view is shown, and that
            // same instance becomes the view's DataContext. "dialogData" names the dialog host,
            // the same one PizzaToppingsSizeViewModel hides.
            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.RateTypeView);
            windowStateManager.ShowDialog(new RateTypeView { DataContext = navigator.DialogViewModel }, "dialogData");
        }
    }
}
