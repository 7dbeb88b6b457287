/*
 * Drives the menu side of order entry. On construction it starts loading the menu groups from the
 * menu HTTP service. If any arrive, it selects the first one through the same GroupSelectCommand
 * the user triggers, and that command fills the items. MenuItems and CurrentItemView are not
 * stored here: they read through to the menu store, so changes made to the store by other code
 * show up here. When the store raises MenuItemsViewChanged, this view model passes it on as a
 * change of CurrentItemView.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The menu of the order entry: groups, search, the items view (app/grid/list or pizza toppings) and the order actions
    /// </summary>
    public class MenuItemViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IMenuStore menuStateManager;
        private readonly IMenuHttpService menuService;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Kept as its concrete type, not only as ICommand, so InitializeAsync can await
        /// ExecuteAsync for the first group.
        /// </summary>
        private readonly GroupSelectCommand groupSelectCommand;

        /// <summary>
        /// Holds the load started in the constructor. Awaiting it tells callers when the groups and
        /// the first group's items are in place. An exception from the HTTP call shows up only
        /// through this task, not from the constructor.
        /// </summary>
        public Task Initialization { get; private set; }

        private string _SearchText;
        public string SearchText { get => _SearchText; set { _SearchText = value; NotifyPropertyChanged(nameof(SearchText)); } }
        private ObservableCollection<MenuGroup> _MenuGroups;
        public ObservableCollection<MenuGroup> MenuGroups { get => _MenuGroups; set { _MenuGroups = value; NotifyPropertyChanged(nameof(MenuGroups)); } }
        /// <summary>
        /// Passes straight through to the menu store, and setting it replaces the store's
        /// collection. This setter raises no change notification of its own.
        /// </summary>
        public ObservableCollection<MenuItem> MenuItems { get => menuStateManager.MenuItems; set => menuStateManager.MenuItems = value; }
        /// <summary>
        /// Change notification for this property comes only from OnMenuItemsViewChanged, which runs
        /// when the store raises MenuItemsViewChanged.
        /// </summary>
        public BaseViewModel CurrentItemView { get => menuStateManager.CurrentMenuItemViewType; set => menuStateManager.CurrentMenuItemViewType = value; }

        public ICommand GroupSelectCommand => groupSelectCommand;
        public ICommand FilterItemCommand { get; }
        public ICommand MenuItemViewChangeCommand { get; }
        public ICommand OrderSendCommand { get; }
        public ICommand OrderCancelCommand { get; }
        public ICommand LogoutCommand { get; }

        public MenuItemViewModel(IWindowStateManager windowStateManager, IMenuHttpService menuService, IViewModelFactory viewModelFactory, IMenuStore menuStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IOrderService orderService, INavigator navigator,
            IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator, IRenavigator allOrdersRenavigator,
            ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver, IStoreService storeService, IDiscountService discountService,
            IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.menuStateManager = menuStateManager;
            this.menuService = menuService;
            this.responseHandler = responseHandler;
            menuStateManager.MenuItemsViewChanged += OnMenuItemsViewChanged;
            groupSelectCommand = new GroupSelectCommand(this, menuService, storeService, viewModelFactory, menuStateManager, responseHandler);
            FilterItemCommand = new FilterItemCommand(this, menuService, storeService, viewModelFactory, responseHandler);
            MenuItemViewChangeCommand = new MenuItemViewChangeCommand(this, viewModelFactory, windowStateManager, menuStateManager);
            OrderSendCommand = new OrderSendCommand(windowStateManager, appStateManager, orderService, messageStateManager, allOrdersRenavigator, orderStateManagerResolver, slipService, printerServiceResolver, responseHandler);
            // OrderCancelCommand and LogoutCommand get the order store resolved here, for the
            // order type current at construction. OrderSendCommand above receives the resolver
            // itself instead.
            OrderCancelCommand = new OrderCancelCommand(windowStateManager, orderStateManagerResolver(appStateManager.OrderType), allOrdersRenavigator, orderService, authenticator, messageStateManager, appStateManager);
            LogoutCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);
            // Started after every command is built, so GroupSelectCommand exists when
            // InitializeAsync selects the first group.
            Initialization = InitializeAsync();
        }

        public static MenuItemViewModel CreateInstance(IWindowStateManager windowStateManager, IMenuHttpService menuService, IViewModelFactory viewModelFactory, IMenuStore menuStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IOrderService orderService, INavigator navigator,
            IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator, IRenavigator allOrdersRenavigator,
            ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver, IStoreService storeService, IDiscountService discountService,
            IResponseHandler responseHandler)
        {
            return new MenuItemViewModel(windowStateManager, menuService, viewModelFactory, menuStateManager, orderStateManagerResolver, appStateManager, orderService, navigator,
                messageStateManager, authenticator, pinRenavigator, allOrdersRenavigator, slipService, printerServiceResolver, storeService, discountService, responseHandler);
        }

        private async Task InitializeAsync()
        {
            var response = await menuService.GetMenuGroups();
            // Groups are used only when the response exists, reports success and has data. Any
            // other response, including a null one, goes to the response handler.
            if (response != null && response.status && response.data != null)
            {
                MenuGroups = new ObservableCollection<MenuGroup>(response.data);
                // With an empty group list nothing is selected, and the items stay as the store
                // already holds them.
                if (MenuGroups.Count > 0)
                {
                    // Reuses the user's group selection path. For example, groups with Ids 7 and 9
                    // load the items of group 7.
                    await groupSelectCommand.ExecuteAsync(MenuGroups[0].Id);
                }
            }
            else
            {
                responseHandler.HandelErrorResponse(response);
            }
        }

        private void OnMenuItemsViewChanged()
        {
            // The store owns the current item view, so the binding is told to read CurrentItemView
            // again through the store.
            NotifyPropertyChanged(nameof(CurrentItemView));
        }

        public override void Dispose()
        {
            // Detaches the handler so the store no longer holds a reference to this view model
            // through it.
            menuStateManager.MenuItemsViewChanged -= OnMenuItemsViewChanged;
            base.Dispose();
        }
    }
}
