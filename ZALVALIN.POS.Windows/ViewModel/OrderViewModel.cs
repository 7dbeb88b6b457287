/*
 * Abstract base for the order panels. It resolves the order store of the app's current order type
 * once, at construction, and keeps the view in step with that store. When the store raises its
 * items or taxes change event, it re-reads the items and re-announces the taxes and the current
 * order. Init copies the store's order and items in, and OrderTaxes reads straight through to the
 * store. Item edits, pizza topping edits, discounts and order type change are commands built here,
 * and ShowManagerApprovalDialog opens the manager approval dialog for a given item, modification
 * and quantity.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The order being entered (items, taxes, totals) of the current order type; base of the dine-in, take-away, drive-thru and delivery orders
    /// </summary>
    public abstract class OrderViewModel : BaseViewModel
    {
        /// <summary>
        /// Fixed to the order type current at construction, so a panel built for dine-in keeps the
        /// dine-in store.
        /// </summary>
        protected readonly IOrderStore orderStateManager;
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;

        private IOrder _CurrentOrder;
        /// <summary>
        /// Set only by Init here. OnOrderChanged announces a change without reassigning it.
        /// </summary>
        public IOrder CurrentOrder { get => _CurrentOrder; set { _CurrentOrder = value; NotifyPropertyChanged(nameof(CurrentOrder)); } }
        private ObservableCollection<OrderItem> _OrderItems;
        public ObservableCollection<OrderItem> OrderItems { get => _OrderItems; set { _OrderItems = value; NotifyPropertyChanged(nameof(OrderItems)); } }
        /// <summary>
        /// No backing field: the store's collection is exposed directly, so OnOrderChanged must
        /// raise this property's change by name.
        /// </summary>
        public ObservableCollection<OrderTax> OrderTaxes => orderStateManager.OrderTaxes;
        private bool _IsDineIn;
        public bool IsDineIn { get => _IsDineIn; set { _IsDineIn = value; NotifyPropertyChanged(nameof(IsDineIn)); } }
        private bool _IsTakeAwayOrDriveThru;
        public bool IsTakeAwayOrDriveThru { get => _IsTakeAwayOrDriveThru; set { _IsTakeAwayOrDriveThru = value; NotifyPropertyChanged(nameof(IsTakeAwayOrDriveThru)); } }

        public ICommand IncreaseOrderItemCommand { get; }
        public ICommand DecreaseOrderItemCommand { get; }
        public ICommand DeleteOrderItemCommand { get; }
        public ICommand ChangeOrderItemCommand { get; }
        public ICommand PizzaToppingsEditCommand { get; }
        public ICommand DiscountItemNavCommand { get; }
        public ICommand DiscountOrderNavCommand { get; }
        public ICommand ChangeOrderTypeCommand { get; }

        protected OrderViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator renavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, Func<enumOrderType, IOrder> CurrentOrderResolver, INavigator navigator,
            IViewModelFactory viewModelFactory, IAppStateManager appStateManager, IMenuStore menuStateManager, IDiscountService discountService, IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            // One handler serves both events, so an items change also re-announces taxes, and the
            // other way round.
            orderStateManager.OrderItemsChangedEvent += OnOrderChanged;
            orderStateManager.OrderTaxesChangedEvent += OnOrderChanged;
            IncreaseOrderItemCommand = new IncreaseOrderItemCommand(this, orderStateManager);
            DecreaseOrderItemCommand = new DecreaseOrderItemCommand(this, orderStateManager);
            DeleteOrderItemCommand = new DeleteOrderItemCommand(this, orderStateManager, viewModelFactory, windowStateManager, menuStateManager);
            ChangeOrderItemCommand = new ChangeOrderItemCommand(orderStateManager);
            PizzaToppingsEditCommand = new PizzaToppingsEditCommand(orderStateManagerResolver, appStateManager, viewModelFactory, menuStateManager);
            DiscountItemNavCommand = new DiscountItemNavCommand(viewModelFactory, navigator, windowStateManager, discountService, authenticator, messageStateManager, orderStateManager, responseHandler);
            DiscountOrderNavCommand = new DiscountOrderNavCommand(viewModelFactory, navigator, windowStateManager, discountService, authenticator, messageStateManager, orderStateManagerResolver, appStateManager, responseHandler);
            ChangeOrderTypeCommand = new ChangeOrderTypeCommand(authenticator, messageStateManager, renavigator, windowStateManager, navigator, viewModelFactory);
        }

        /// <summary>
        /// Copies the store's current order and items into this view model. The base constructor
        /// does not call it, so CurrentOrder and OrderItems are null until it runs.
        /// </summary>
        protected virtual void Init()
        {
            CurrentOrder = orderStateManager.Order;
            OrderItems = orderStateManager.OrderItems;
        }

        private void OnOrderChanged()
        {
            // Reassigning raises the OrderItems change even when the store returns the same
            // collection. Refresh then rebuilds the default view, so edits made in place to items
            // are shown.
            OrderItems = orderStateManager.OrderItems;
            if (OrderItems != null) CollectionViewSource.GetDefaultView(OrderItems).Refresh();
            NotifyPropertyChanged(nameof(OrderTaxes));
            // CurrentOrder is not re-read from the store. Raising its change makes bindings read
            // the properties of the same object again.
            NotifyPropertyChanged(nameof(CurrentOrder));
        }

        public void ShowManagerApprovalDialog(int identifier, ModificationType modificationType, int quantityToReduce)
        {
            // The dialog view model is created on the navigator and then cast. The factory must
            // return a ManagerApprovalViewModel for ManagerApprovalView, or the cast throws.
            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.ManagerApprovalView);
            var approvalViewModel = (ManagerApprovalViewModel)navigator.DialogViewModel;
            approvalViewModel.identifier = identifier;
            approvalViewModel.modificationType = modificationType;
            // quantityToReduce is stored as the approval view model's wastedQuantity.
            approvalViewModel.wastedQuantity = quantityToReduce;
            // The values are set before the dialog is shown, so the view sees them on its first
            // bind. The dialog host is identified as dialogData.
            windowStateManager.ShowDialog(new ManagerApprovalView { DataContext = approvalViewModel }, "dialogData");
        }

        public override void Dispose()
        {
            // Both events are detached, matching the two subscriptions made in the constructor.
            orderStateManager.OrderItemsChangedEvent -= OnOrderChanged;
            orderStateManager.OrderTaxesChangedEvent -= OnOrderChanged;
            base.Dispose();
        }
    }
}
