/*
 * Maps each ViewType value to the delegate that builds its view model, so callers can ask for a
 * screen by enum value without knowing its concrete class. The delegates arrive through the
 * constructor, one per field, and are stored unchanged; nothing is built until a Create method is
 * called. CreateViewModel covers the top-level screens and CreateChildViewModel covers views
 * hosted inside them, and a type missing from the called method's switch throws. MenuItemView is
 * the only value both switches accept, and every delegate is reachable from at least one of them.
 */
using System;
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.ViewModel.Factories
{
    /// <summary>
    /// Keeps no built view models itself: whether a call yields a fresh or a shared instance is
    /// decided entirely by the delegate it invokes.
    /// </summary>
    public class ViewModelFactory : IViewModelFactory
    {
                /// <summary>
                /// Each readonly field below pairs with ViewType cases in the Create methods;
                /// whatever its delegate returns must convert to BaseViewModel, since the Create
                /// methods hand the Invoke result back as that type.
                /// </summary>
                private readonly BaseViewModel.CreateViewModel<LoginViewModel> createLoginViewModel;
        private readonly BaseViewModel.CreateViewModel<SetupStoreViewModel> createSetupViewModel;
        private readonly BaseViewModel.CreateViewModel<SetupStationViewModel> createStationSetupViewModel;
        private readonly BaseViewModel.CreateViewModel<DeviceSetupViewModel> createDeviceSetupViewModel;
        /// <summary>
        /// Backs ViewType.StaffLoginView, reached only through CreateViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<StaffLoginViewModel> createStaffLoginModel;
        private readonly BaseViewModel.CreateViewModel<MenuViewModel> createMenuViewModel;
        private readonly BaseViewModel.CreateViewModel<ClockInViewModel> createClockInViewModel;
        /// <summary>
        /// Reachable from both Create methods through ViewType.MenuItemView, so the same delegate
        /// runs whether the item view is requested as a top-level screen or as a child.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<MenuItemViewModel> createMenuItemViewModel;
        /// <summary>
        /// This and the next two fields serve MenuItemAppView, MenuItemGridView and
        /// MenuItemListView, which only CreateChildViewModel accepts.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<ItemAppViewModel> createMenuItemAppViewModel;
        private readonly BaseViewModel.CreateViewModel<ItemGridViewModel> createMenuItemGridViewModel;
        private readonly BaseViewModel.CreateViewModel<ItemListViewModel> createMenuItemListViewModel;
        /// <summary>
        /// Backs ViewType.AccountView in CreateViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<AccountViewModel> createAccountViewModel;

        /// <summary>
        /// The staff bank and cashier clock-in delegates are top-level screens, listed in
        /// CreateViewModel beside the plain ClockInView.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<StaffBankClockInViewModel> createStaffBankClockInViewModel;
        private readonly BaseViewModel.CreateViewModel<CashierClockInViewModel> createCashierClockInViewModel;
        /// <summary>
        /// From here down to the reset server field, every delegate except locked users, locked
        /// orders, message, sync and reset server is reached only through CreateChildViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<AllOrdersViewModel> createAllOrdersViewModel;
        private readonly BaseViewModel.CreateViewModel<TablesViewModel> createTablesViewModel;
        private readonly BaseViewModel.CreateViewModel<TablesEditViewModel> createTablesEditViewModel;
        private readonly BaseViewModel.CreateViewModel<CustomerInfoViewModel> createCustomerInfoViewModel;
        /// <summary>
        /// The four order-type views each have their own delegate; which one is built depends only
        /// on the ViewType the caller passes, since nothing in this factory reads an order type.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<DineInOrderViewModel> createDineInOrderViewModel;
        private readonly BaseViewModel.CreateViewModel<TakeAwayOrderViewModel> createTakeAwayOrderViewModel;
        private readonly BaseViewModel.CreateViewModel<DriveThruOrderViewModel> createDriveThruOrderViewModel;
        private readonly BaseViewModel.CreateViewModel<DeliveryOrderViewModel> createDeliveryOrderViewModel;
        private readonly BaseViewModel.CreateViewModel<MenuItemSizeViewModel> createMenuItemSizeViewModel;
        private readonly BaseViewModel.CreateViewModel<MenuItemModifierViewModel> createMenuItemModifierViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderTypeViewModel> createOrderTypeViewModel;
        /// <summary>
        /// Serves ViewType.GuestsView.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<GuestViewModel> createGuestsViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderDetailsViewModel> createOrderDetailsViewModel;
        private readonly BaseViewModel.CreateViewModel<ManagerApprovalViewModel> createManagerApprovalViewModel;
        /// <summary>
        /// Settle, split, even split and combine map to their own ViewType cases: SettleOrderView,
        /// OrderSplitView, OrderEvenSplitView and OrderCombineView.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<SettleViewModel> createSettleViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderSplitViewModel> createOrderSplitViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderEvenSplitViewModel> createOrderEvenSplitViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderCombineViewModel> createOrderCombineViewModel;
        private readonly BaseViewModel.CreateViewModel<GratuityViewModel> createGratuityViewModel;
        private readonly BaseViewModel.CreateViewModel<DiscountViewModel> createDiscountViewModel;
        private readonly BaseViewModel.CreateViewModel<DiscountItemViewModel> createDiscountItemViewModel;
        /// <summary>
        /// Matched by ViewType.RecievedPayemntView in CreateChildViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<RecievePaymentViewModel> createRecievedPaymentViewModel;
        private readonly BaseViewModel.CreateViewModel<RateTypeViewModel> createRateTypeViewModel;
        private readonly BaseViewModel.CreateViewModel<DeliveryAddressViewModel> createDeliveryAddressViewModel;
        /// <summary>
        /// This field and the next share the type CreateViewModel&lt;PizzaToppingsViewModel&gt;, so
        /// the compiler can't tell them apart: PizzaToppingsView and PizzaToppingsEditView yield
        /// the same view model class and differ only in which injected delegate runs.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<PizzaToppingsViewModel> createPizzaToppingsViewModel;
        private readonly BaseViewModel.CreateViewModel<PizzaToppingsViewModel> createPizzaToppingsEditViewModel;
        private readonly BaseViewModel.CreateViewModel<PizzaToppingsSizeViewModel> createPizzaToppingsSizeViewModel;
        /// <summary>
        /// Serves PizzaToppingsCrustAreaView; the size and crust-area delegates, like both topping
        /// delegates, are only reachable as children.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<PizzaToppingsCrustAreaViewModel> createPizzaToppingsCrustAreaViewModel;
        /// <summary>
        /// OrderNotSyncView and OrderNotPrintView each get their own delegate, both through
        /// CreateChildViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<OrderNotSyncViewModel> createOrderNotSyncViewModel;
        private readonly BaseViewModel.CreateViewModel<OrderNotPrintViewModel> createOrderNotPrintViewModel;
        /// <summary>
        /// Matched by ViewType.ShitEndView in CreateChildViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<ShiftEndViewModel> createShiftEndViewModel;
        private readonly BaseViewModel.CreateViewModel<StoreCloseViewModel> createStoreCloseViewModel;
        /// <summary>
        /// Serves ConfirmationBoxView, reached only as a child view.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<ConfirmationBoxViewModel> createConfirmationBoxViewModel;
        /// <summary>
        /// The locked users and locked orders delegates are top-level screens in CreateViewModel.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<LockedUsersViewModel> createLockedUsersViewModel;
        private readonly BaseViewModel.CreateViewModel<LockedOrdersViewModel> createLockedOrdersViewModel;
        /// <summary>
        /// AutoLogoutView is a child view, unlike the message, sync and reset server screens
        /// declared after it.
        /// </summary>
        private readonly BaseViewModel.CreateViewModel<AutoLogoutViewModel> createAutoLogoutViewModel;
        private readonly BaseViewModel.CreateViewModel<MessageViewModel> createMessageViewModel;
        private readonly BaseViewModel.CreateViewModel<SyncViewModel> createSyncViewModel;  
        private readonly BaseViewModel.CreateViewModel<ResetServerViewModel> createResetServerViewModel;
        /// <summary>
        /// Stores each delegate in the field of the same name without checking it; a null argument
        /// is not caught here and only shows up as a NullReferenceException when its ViewType is
        /// later requested and Invoke runs on it.
        /// </summary>
        public ViewModelFactory(
            BaseViewModel.CreateViewModel<LoginViewModel> createLoginViewModel,
            BaseViewModel.CreateViewModel<SetupStoreViewModel> createSetupViewModel,
            BaseViewModel.CreateViewModel<SetupStationViewModel> createStationSetupViewModel,
            BaseViewModel.CreateViewModel<DeviceSetupViewModel> createDeviceSetupViewModel,
            BaseViewModel.CreateViewModel<StaffLoginViewModel> createStaffLoginModel,
            BaseViewModel.CreateViewModel<MenuViewModel> createMenuViewModel,
            BaseViewModel.CreateViewModel<ClockInViewModel> createClockInViewModel,
            BaseViewModel.CreateViewModel<MenuItemViewModel> createMenuItemViewModel,
            BaseViewModel.CreateViewModel<ItemAppViewModel> createMenuItemAppViewModel,
            BaseViewModel.CreateViewModel<ItemGridViewModel> createMenuItemGridViewModel,
            BaseViewModel.CreateViewModel<ItemListViewModel> createMenuItemListViewModel,
            BaseViewModel.CreateViewModel<AccountViewModel> createAccountViewModel,
            BaseViewModel.CreateViewModel<StaffBankClockInViewModel> createStaffBankClockInViewModel,
            BaseViewModel.CreateViewModel<CashierClockInViewModel> createCashierClockInViewModel,
            BaseViewModel.CreateViewModel<AllOrdersViewModel> createAllOrdersViewModel,
            BaseViewModel.CreateViewModel<TablesViewModel> createTablesViewModel,
            BaseViewModel.CreateViewModel<TablesEditViewModel> createTablesEditViewModel,
            BaseViewModel.CreateViewModel<CustomerInfoViewModel> createCustomerInfoViewModel,
            BaseViewModel.CreateViewModel<DineInOrderViewModel> createDineInOrderViewModel,
            BaseViewModel.CreateViewModel<TakeAwayOrderViewModel> createTakeAwayOrderViewModel,
            BaseViewModel.CreateViewModel<DriveThruOrderViewModel> createDriveThruOrderViewModel,
            BaseViewModel.CreateViewModel<DeliveryOrderViewModel> createDeliveryOrderViewModel,
            BaseViewModel.CreateViewModel<MenuItemSizeViewModel> createMenuItemSizeViewModel,
            BaseViewModel.CreateViewModel<MenuItemModifierViewModel> createMenuItemModifierViewModel,
            BaseViewModel.CreateViewModel<OrderTypeViewModel> createOrderTypeViewModel,
            BaseViewModel.CreateViewModel<GuestViewModel> createGuestsViewModel,
            BaseViewModel.CreateViewModel<OrderDetailsViewModel> createOrderDetailsViewModel,
            BaseViewModel.CreateViewModel<ManagerApprovalViewModel> createManagerApprovalViewModel,
            BaseViewModel.CreateViewModel<SettleViewModel> createSettleViewModel,         
            BaseViewModel.CreateViewModel<OrderSplitViewModel> createOrderSplitViewModel, 
            BaseViewModel.CreateViewModel<OrderEvenSplitViewModel> createOrderEvenSplitViewModel,        
            BaseViewModel.CreateViewModel<OrderCombineViewModel> createOrderCombineViewModel,
            BaseViewModel.CreateViewModel<GratuityViewModel> createGratuityViewModel,
            BaseViewModel.CreateViewModel<DiscountViewModel> createDiscountViewModel,
            BaseViewModel.CreateViewModel<DiscountItemViewModel> createDiscountItemViewModel,
            BaseViewModel.CreateViewModel<RecievePaymentViewModel> createRecievedPaymentViewModel,
            BaseViewModel.CreateViewModel<RateTypeViewModel> createRateTypeViewModel,
            BaseViewModel.CreateViewModel<DeliveryAddressViewModel> createDeliveryAddressViewModel,
            BaseViewModel.CreateViewModel<PizzaToppingsViewModel> createPizzaToppingsViewModel,
            BaseViewModel.CreateViewModel<PizzaToppingsSizeViewModel> createPizzaToppingsSizeViewModel,
            BaseViewModel.CreateViewModel<PizzaToppingsCrustAreaViewModel> createPizzaToppingsCrustAreaViewModel,
            BaseViewModel.CreateViewModel<PizzaToppingsViewModel> createPizzaToppingsEditViewModel,            
            BaseViewModel.CreateViewModel<OrderNotSyncViewModel> createOrderNotSyncViewModel,
            BaseViewModel.CreateViewModel<OrderNotPrintViewModel> createOrderNotPrintViewModel,
            BaseViewModel.CreateViewModel<ShiftEndViewModel> createShiftEndViewModel,
            BaseViewModel.CreateViewModel<StoreCloseViewModel> createStoreCloseViewModel,
            BaseViewModel.CreateViewModel<ConfirmationBoxViewModel> createConfirmationBoxViewModel,
            BaseViewModel.CreateViewModel<LockedUsersViewModel> createLockedUsersViewModel,
            BaseViewModel.CreateViewModel<LockedOrdersViewModel> createLockedOrdersViewModel,
            BaseViewModel.CreateViewModel<AutoLogoutViewModel> createAutoLogoutViewModel,
            BaseViewModel.CreateViewModel<MessageViewModel> createMessageViewModel,
            BaseViewModel.CreateViewModel<SyncViewModel> createSyncViewModel,
            BaseViewModel.CreateViewModel<ResetServerViewModel> createResetServerViewModel)
        {
            // Assignment order doesn't matter, as each field is set once by name; the order here
            // differs from the declarations, for example delivery is assigned before drive-thru.
            this.createLoginViewModel = createLoginViewModel;
            this.createSetupViewModel = createSetupViewModel;
            this.createStationSetupViewModel = createStationSetupViewModel;
            this.createDeviceSetupViewModel = createDeviceSetupViewModel;
            this.createStaffLoginModel = createStaffLoginModel;
            this.createMenuViewModel = createMenuViewModel;
            this.createClockInViewModel = createClockInViewModel;
            this.createMenuItemViewModel = createMenuItemViewModel;
            this.createMenuItemAppViewModel = createMenuItemAppViewModel;
            this.createMenuItemGridViewModel = createMenuItemGridViewModel;
            this.createMenuItemListViewModel = createMenuItemListViewModel;
            this.createAccountViewModel = createAccountViewModel;
            this.createStaffBankClockInViewModel = createStaffBankClockInViewModel;
            this.createCashierClockInViewModel = createCashierClockInViewModel;
            this.createAllOrdersViewModel = createAllOrdersViewModel;
            this.createTablesViewModel = createTablesViewModel;
            this.createTablesEditViewModel = createTablesEditViewModel;
            this.createCustomerInfoViewModel = createCustomerInfoViewModel;
            this.createDineInOrderViewModel = createDineInOrderViewModel;
            this.createTakeAwayOrderViewModel = createTakeAwayOrderViewModel;
            this.createDeliveryOrderViewModel = createDeliveryOrderViewModel;
            this.createDriveThruOrderViewModel = createDriveThruOrderViewModel;
            this.createMenuItemSizeViewModel = createMenuItemSizeViewModel;
            this.createMenuItemModifierViewModel = createMenuItemModifierViewModel;
            this.createOrderTypeViewModel = createOrderTypeViewModel;
            this.createGuestsViewModel = createGuestsViewModel;
            this.createOrderDetailsViewModel = createOrderDetailsViewModel;
            this.createManagerApprovalViewModel = createManagerApprovalViewModel; 
            this.createSettleViewModel = createSettleViewModel;
            this.createOrderSplitViewModel = createOrderSplitViewModel; 
            this.createOrderEvenSplitViewModel = createOrderEvenSplitViewModel;           
            this.createOrderCombineViewModel = createOrderCombineViewModel;
            this.createGratuityViewModel = createGratuityViewModel;
            this.createDiscountViewModel = createDiscountViewModel;
            this.createDiscountItemViewModel = createDiscountItemViewModel;
            this.createRecievedPaymentViewModel= createRecievedPaymentViewModel;
            this.createRateTypeViewModel = createRateTypeViewModel;
            this.createDeliveryAddressViewModel = createDeliveryAddressViewModel;
            this.createPizzaToppingsViewModel = createPizzaToppingsViewModel;
            this.createPizzaToppingsSizeViewModel = createPizzaToppingsSizeViewModel;
            this.createPizzaToppingsCrustAreaViewModel = createPizzaToppingsCrustAreaViewModel;
            // The edit parameter comes after the size and crust-area parameters in the signature,
            // while its field sits before them; because both topping parameters share one type, a
            // positional caller that swaps createPizzaToppingsViewModel and
            // createPizzaToppingsEditViewModel still compiles.
            this.createPizzaToppingsEditViewModel = createPizzaToppingsEditViewModel;            
            this.createOrderNotSyncViewModel = createOrderNotSyncViewModel;
            this.createOrderNotPrintViewModel = createOrderNotPrintViewModel;
            this.createShiftEndViewModel = createShiftEndViewModel;
            this.createStoreCloseViewModel = createStoreCloseViewModel;
            this.createConfirmationBoxViewModel = createConfirmationBoxViewModel;
            this.createLockedUsersViewModel = createLockedUsersViewModel;
            this.createLockedOrdersViewModel = createLockedOrdersViewModel;
            this.createAutoLogoutViewModel = createAutoLogoutViewModel;
            this.createMessageViewModel = createMessageViewModel;
            this.createSyncViewModel = createSyncViewModel;
            this.createResetServerViewModel = createResetServerViewModel;   
        }
        /// <summary>
        /// Resolves top-level screens: setup, login, clock-in, the menu, account, locked users and
        /// orders, message, sync and reset server. Example: LoginView invokes createLoginViewModel
        /// and returns its result as BaseViewModel, while TablesView, a child type, falls to the
        /// default case and throws.
        /// </summary>
        public BaseViewModel CreateViewModel(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.LoginView:
                    return createLoginViewModel.Invoke();
                case ViewType.SetupView:
                    return createSetupViewModel.Invoke();                  
                case ViewType.StationSetupView:
                    return createStationSetupViewModel.Invoke();
                case ViewType.DeviceSetupView:
                    return createDeviceSetupViewModel.Invoke();
                case ViewType.StaffLoginView:
                    // StaffLoginView uses the field named createStaffLoginModel.
                    return createStaffLoginModel.Invoke();
                case ViewType.StaffBankClockInView:
                    return createStaffBankClockInViewModel.Invoke();
                case ViewType.CashierClockInView:
                    return createCashierClockInViewModel.Invoke();
                case ViewType.MenuView:
                    return createMenuViewModel.Invoke();
                case ViewType.ClockInView:
                    return createClockInViewModel.Invoke();
                // MenuItemView is also accepted by CreateChildViewModel, and both cases invoke the
                // same delegate.
                case ViewType.MenuItemView:
                    return createMenuItemViewModel.Invoke();              
                case ViewType.AccountView:
                    return createAccountViewModel.Invoke();
                case ViewType.LockedUsersView:
                    return createLockedUsersViewModel.Invoke();
                case ViewType.LockedOrdersView:
                    return createLockedOrdersViewModel.Invoke();
                case ViewType.MessageView:
                    return createMessageViewModel.Invoke();
                case ViewType.SyncView:
                    return createSyncViewModel.Invoke();
                case ViewType.ResetServerView:
                    return createResetServerViewModel.Invoke();
                // Every value not listed above lands here, including each child type; the
                // exception thrown is ArgumentNullException with parameter name "ViewType", so a
                // handler must catch that type or a base of it.
                default:
                    throw new ArgumentNullException("The view type doesn't have a viewmodel", "ViewType");
            }
        }
        /// <summary>
        /// Resolves views hosted inside other screens. Example:
        /// CreateChildViewModel(ViewType.DineInOrderView) invokes createDineInOrderViewModel, while
        /// LoginView is absent from this switch and throws.
        /// </summary>
        public BaseViewModel CreateChildViewModel(ViewType viewType)
        {
            switch(viewType)
            {               
                case ViewType.MenuItemView:
                    return createMenuItemViewModel.Invoke();
                // App, grid and list item views have no case in CreateViewModel, so only this
                // method can build them.
                case ViewType.MenuItemAppView:
                    return createMenuItemAppViewModel.Invoke();
                case ViewType.MenuItemGridView:
                    return createMenuItemGridViewModel.Invoke();
                case ViewType.MenuItemListView:
                    return createMenuItemListViewModel.Invoke();
                case ViewType.AllOrdersView:
                    return createAllOrdersViewModel.Invoke();
                case ViewType.TablesView:
                    return createTablesViewModel.Invoke();
                case ViewType.CustomerInfoView:
                    return createCustomerInfoViewModel.Invoke();
                // Each order type maps one-to-one to its delegate; adding another order view needs
                // a field, a constructor parameter, an assignment and a case here, since the
                // default throws.
                case ViewType.DineInOrderView:
                    return createDineInOrderViewModel.Invoke();
                case ViewType.TakeAwayOrderView:
                    return createTakeAwayOrderViewModel.Invoke();
                case ViewType.DriveThruOrderView:
                    return createDriveThruOrderViewModel.Invoke();
                case ViewType.DeliveryOrderView:
                    return createDeliveryOrderViewModel.Invoke();
                // ItemSizeView and ItemModifierView map to the fields named
                // createMenuItemSizeViewModel and createMenuItemModifierViewModel.
                case ViewType.ItemSizeView:
                    return createMenuItemSizeViewModel.Invoke();
                case ViewType.ItemModifierView:
                    return createMenuItemModifierViewModel.Invoke();                
                // The enum member is OrderType, without the View suffix the other cases carry.
                case ViewType.OrderType:
                    return createOrderTypeViewModel.Invoke();
                case ViewType.GuestsView:
                    return createGuestsViewModel.Invoke();
                case ViewType.OrderDetailsView:
                    return createOrderDetailsViewModel.Invoke();
                case ViewType.ManagerApprovalView:
                    return createManagerApprovalViewModel.Invoke();
                case ViewType.TablesEditView:
                    return createTablesEditViewModel.Invoke();
                case ViewType.SettleOrderView:
                    return createSettleViewModel.Invoke();
                case ViewType.OrderSplitView:
                    return createOrderSplitViewModel.Invoke();
                case ViewType.OrderEvenSplitView:
                    return createOrderEvenSplitViewModel.Invoke();
                case ViewType.OrderCombineView:
                    return createOrderCombineViewModel.Invoke();
                case ViewType.GratuityView:
                    return createGratuityViewModel.Invoke();
                case ViewType.DiscountView:
                    return createDiscountViewModel.Invoke();
                case ViewType.DiscountItemView:
                    return createDiscountItemViewModel.Invoke();
                case ViewType.RecievedPayemntView:
                    return createRecievedPaymentViewModel.Invoke();
                case ViewType.RateTypeView:
                    return createRateTypeViewModel.Invoke();
                case ViewType.DeliveryAddressView:
                    return createDeliveryAddressViewModel.Invoke(); 
                // PizzaToppingsView and PizzaToppingsEditView both return a
                // PizzaToppingsViewModel, through two separately injected delegates.
                case ViewType.PizzaToppingsView:
                    return createPizzaToppingsViewModel.Invoke();
                case ViewType.PizzaToppingsEditView:
                    return createPizzaToppingsEditViewModel.Invoke();
                case ViewType.PizzaToppingsSizeView:
                    return createPizzaToppingsSizeViewModel.Invoke();
                case ViewType.PizzaToppingsCrustAreaView:
                    return createPizzaToppingsCrustAreaViewModel.Invoke();
                case ViewType.OrderNotPrintView:
                    return createOrderNotPrintViewModel.Invoke();
                case ViewType.OrderNotSyncView:
                    return createOrderNotSyncViewModel.Invoke();
                // The ShitEndView member maps to createShiftEndViewModel.
                case ViewType.ShitEndView:
                    return createShiftEndViewModel.Invoke();
                case ViewType.StoreCloseView:
                    return createStoreCloseViewModel.Invoke();
                case ViewType.ConfirmationBoxView:
                    return createConfirmationBoxViewModel.Invoke();
                // AutoLogoutView is only available here, not through CreateViewModel.
                case ViewType.AutoLogoutView:
                    return createAutoLogoutViewModel.Invoke();
                // Same exception as CreateViewModel's default, thrown here for top-level types
                // such as LoginView, so a caller must pick the method whose switch lists its
                // ViewType.
                default:
                    throw new ArgumentNullException("The view type doesn't have a viewmodel", "ViewType");
            }
        }
    }
}
