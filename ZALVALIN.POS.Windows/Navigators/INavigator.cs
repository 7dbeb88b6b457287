/*
 * Defines every screen and dialog the app can request, as the ViewType enum. Also declares the
 * navigator contract, which holds the active main, child and dialog view models, with change
 * events for the main and dialog ones.
 */
using ZALVALIN.POS.Windows.ViewModel;
using System;

namespace ZALVALIN.POS.Windows.Navigators
{
    /// <summary>
    /// Passed to the view model factory to build a screen or dialog. For example, TablesEditView
    /// yields the table-editing dialog's view model.
    /// </summary>
    public enum ViewType
    {
        LoginView,
        SetupView,
        StationSetupView,
        DeviceSetupView,
        StaffLoginView,
        StaffBankClockInView,
        CashierClockInView,
        MenuView,
        ClockInView,
        MenuItemView,
        MenuItemAppView,
        MenuItemGridView,
        MenuItemListView,
        AccountView,
        AllOrdersView,
        TablesView,
        TablesEditView,
        CustomerInfoView,
        DineInOrderView,
        TakeAwayOrderView,
        DriveThruOrderView,
        DeliveryOrderView,
        ItemSizeView,
        ItemModifierView,
        OrderType,
        GuestsView,
        OrderDetailsView,
        ManagerApprovalView,
        SettleOrderView,
        OrderSplitView,
        OrderEvenSplitView,
        OrderCombineView,
        GratuityView,
        DiscountView,
        DiscountItemView,
        RecievedPayemntView,
        RateTypeView,
        DeliveryAddressView,
        PizzaToppingsView,
        PizzaToppingsEditView,
        PizzaToppingsSizeView,
        PizzaToppingsCrustAreaView,
        OrderNotPrintView,
        OrderNotSyncView,
        ShitEndView,
        StoreCloseView,
        ConfirmationBoxView,
        LockedUsersView,
        LockedOrdersView,
        AutoLogoutView,
        MessageView,
        SyncView,
        ResetServerView
    }

    public interface INavigator
    {
        event Action CurrentViewModelChanged;
        BaseViewModel CurrentViewModel { get; set; }
        /// <summary>
        /// Unlike the main and dialog view models, this property has no matching change event in
        /// the contract.
        /// </summary>
        BaseViewModel CurrentChildViewModel { get; set; }
        event Action DialogViewModelChanged;
        BaseViewModel DialogViewModel { get; set; }
    }
}
