/*
 * Lists the orders returned by the slip service so their slips can be printed again. On
 * construction it loads every order when the logged-in staff is a manager or above, and only that
 * staff's own orders otherwise. Commands select an order, print one pending order, print all,
 * cancel printing, and go back to all orders; all but the back command receive this view model.
 * Loading runs as the Initialization task, and Orders stays null until that task sets it.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Orders whose kitchen slips did not print (all for a manager, own for a staff): print again or cancel printing
    /// </summary>
    public class OrderNotPrintViewModel : BaseViewModel, IAsyncInitialization
    {
        /// <summary>
        /// Completes once Orders is filled. A failing service call faults this task instead of
        /// throwing from the constructor.
        /// </summary>
        public Task Initialization { get; private set; }

        private ObservableCollection<OrderDetails> _Orders;
        public ObservableCollection<OrderDetails> Orders { get => _Orders; set { _Orders = value; NotifyPropertyChanged(nameof(Orders)); } }

        public ICommand OrderNotPrintSelectCommand { get; }
        public ICommand PendingOrderPrintCommand { get; }
        public ICommand OrderAllPrintCommand { get; }
        public ICommand OrderPrintCancelCommand { get; }
        public ICommand BackToAllOrdersCommand { get; }

        public OrderNotPrintViewModel(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator allOrdersRenavigator,
            ISlipHttpService slipService, IOrderService orderService, ISyncDataService syncDataService, Func<PrinterModel, IPOSPrinter> printerServiceResolver)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            OrderNotPrintSelectCommand = new OrderNotPrintSelectCommand(this, windowStateManager, allOrdersRenavigator);
            PendingOrderPrintCommand = new PendingOrderPrintCommand(this, windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, slipService, orderService, syncDataService, printerServiceResolver);
            OrderAllPrintCommand = new OrderAllPrintCommand(this, windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, slipService, syncDataService, printerServiceResolver, orderService);
            OrderPrintCancelCommand = new OrderPrintCancelCommand(this, windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, slipService);
            // Takes only the renavigator; it is not given this view model.
            BackToAllOrdersCommand = new BackToAllOrdersCommand(allOrdersRenavigator);
            // Started after the commands are built, so they all exist by the time the list
            // arrives.
            Initialization = InitializeAsync(authenticator, slipService);
        }

        public static OrderNotPrintViewModel CreateInstance(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator allOrdersRenavigator,
            ISlipHttpService slipService, IOrderService orderService, ISyncDataService syncDataService, Func<PrinterModel, IPOSPrinter> printerServiceResolver)
        {
            return new OrderNotPrintViewModel(windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, slipService, orderService, syncDataService, printerServiceResolver);
        }

        private async Task InitializeAsync(IAuthenticator authenticator, ISlipHttpService slipService)
        {
            // The role is checked once, at load time. For example, a manager gets the GetAllOrders
            // result and any other staff gets GetMyOrders, and the list is not reloaded if the
            // login changes.
            var orders = authenticator.IsLoggedInStaffManagerAbove ? await slipService.GetAllOrders() : await slipService.GetMyOrders();
            // A null result becomes an empty list, so the view binds to an empty collection rather
            // than null.
            Orders = new ObservableCollection<OrderDetails>(orders ?? new List<OrderDetails>());
        }
    }
}
