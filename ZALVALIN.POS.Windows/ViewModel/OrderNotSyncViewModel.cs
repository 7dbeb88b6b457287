/*
 * Lists the orders returned by the sync data service so they can be uploaded. On construction it
 * loads every order for a manager or above, and only the logged-in staff's own orders otherwise.
 * Commands select an order, sync one, sync all, or go back to all orders; the three sync-side
 * commands receive this view model. Loading runs as the Initialization task, and Orders stays null
 * until it completes.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Settled orders not yet uploaded to the cloud (all for a manager, own for a staff): sync the chosen or all
    /// </summary>
    public class OrderNotSyncViewModel : BaseViewModel, IAsyncInitialization
    {
        /// <summary>
        /// Awaiting this tells callers the list is loaded. A service failure faults the task
        /// instead of the constructor.
        /// </summary>
        public Task Initialization { get; private set; }

        private ObservableCollection<OrderDetails> _Orders;
        public ObservableCollection<OrderDetails> Orders { get => _Orders; set { _Orders = value; NotifyPropertyChanged(nameof(Orders)); } }

        public ICommand OrderNotSyncSelectCommand { get; }
        public ICommand OrderSyncCommand { get; }
        public ICommand OrderAllSyncCommand { get; }
        public ICommand BackToAllOrdersCommand { get; }

        public OrderNotSyncViewModel(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator allOrdersRenavigator,
            ISyncDataService syncDataService)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            OrderNotSyncSelectCommand = new OrderNotSyncSelectCommand(this, windowStateManager, allOrdersRenavigator);
            OrderSyncCommand = new OrderSyncCommand(this, windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, syncDataService);
            OrderAllSyncCommand = new OrderAllSyncCommand(this, windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, syncDataService);
            BackToAllOrdersCommand = new BackToAllOrdersCommand(allOrdersRenavigator);
            // Started last, after every command has been created.
            Initialization = InitializeAsync(authenticator, syncDataService);
        }

        public static OrderNotSyncViewModel CreateInstance(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator allOrdersRenavigator,
            ISyncDataService syncDataService)
        {
            return new OrderNotSyncViewModel(windowStateManager, messageStateManager, authenticator, allOrdersRenavigator, syncDataService);
        }

        private async Task InitializeAsync(IAuthenticator authenticator, ISyncDataService syncDataService)
        {
            // The role check happens once, at load time, and chooses between GetAllOrders and
            // GetMyOrders.
            var orders = authenticator.IsLoggedInStaffManagerAbove ? await syncDataService.GetAllOrders() : await syncDataService.GetMyOrders();
            // A null result gives an empty collection, so the binding never sees null after
            // loading.
            Orders = new ObservableCollection<OrderDetails>(orders ?? new List<OrderDetails>());
        }
    }
}
