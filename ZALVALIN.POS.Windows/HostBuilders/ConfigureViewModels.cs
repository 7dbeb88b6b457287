/*
 * Registers the point-of-sale window's view models and their navigation helpers with the Microsoft
 * dependency injection container, through two extension methods on IHostBuilder.
 * AddViewModelRenavigators registers one ViewModelRenavigator<T> per navigable screen.
 * AddViewModels registers each view model as transient, built by a private factory method here,
 * and beside it a singleton BaseViewModel.CreateViewModel<T> delegate that resolves a fresh
 * instance on each call. The factory methods resolve the renavigators, so both extension methods
 * must run before the host is built. Nothing is constructed at registration time; each factory
 * runs only when its type is first requested.
 */
using System;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace ZALVALIN.POS.Windows.HostBuilders;

/// <summary>
/// Static holder for the two host-builder extensions and the private factories they register. The
/// extensions return the same builder, so they can be chained in any order; all work is deferred
/// into ConfigureServices callbacks, which the host runs when Build is called.
/// </summary>
public static class ConfigureViewModels
{
    /// <summary>
    /// Adds one ViewModelRenavigator&lt;T&gt; registration per target screen and returns the same
    /// builder. Any view model factory below that asks for a renavigator of a type not listed here
    /// fails at resolve time with an InvalidOperationException from GetRequiredService, so a new
    /// navigation target needs an entry here as well as in AddViewModels.
    /// </summary>
    public static IHostBuilder AddViewModelRenavigators(this IHostBuilder host)
    {
        // The lambda is stored and invoked later, during Build, so these registrations land in the
        // collection only then; calling this method twice would add each registration twice, and
        // the container then hands out the last one for a single-service request.
        host.ConfigureServices((context, services) =>
        {
            // Singleton lifetime means the container builds this renavigator once, on first
            // request, and every later consumer gets that same object for the life of the root
            // provider, so any state it holds is shared by all screens that navigate through it.
            services.AddSingleton<ViewModelRenavigator<SetupStoreViewModel>>();
            services.AddSingleton<ViewModelRenavigator<SetupStationViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DeviceSetupViewModel>>();
            services.AddSingleton<ViewModelRenavigator<StaffLoginViewModel>>();
            services.AddSingleton<ViewModelRenavigator<ClockInViewModel>>();
            // Unlike most entries, this renavigator is transient: each resolution builds a new
            // one. StaffLoginViewModel and AccountViewModel both ask for it, so with this lifetime
            // they each hold their own instance rather than sharing one.
            services.AddTransient<ViewModelRenavigator<StaffBankClockInViewModel>>();
            // Also transient, matching the staff-bank entry above; the two clock-in renavigators
            // are always requested together by the StaffLoginViewModel and AccountViewModel
            // factories.
            services.AddTransient<ViewModelRenavigator<CashierClockInViewModel>>();
            // The menu renavigator is requested by several factories below (order details, guest,
            // customer info, delivery address, order type, all orders); as a singleton, all of
            // them receive the identical object.
            services.AddSingleton<ViewModelRenavigator<MenuViewModel>>();
            services.AddSingleton<ViewModelRenavigator<AllOrdersViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DineInOrderViewModel>>();
            services.AddSingleton<ViewModelRenavigator<TakeAwayOrderViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DeliveryOrderViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DriveThruOrderViewModel>>();
            // Requested by the all-orders, split, even-split, combine and receive-payment
            // factories, which all share this one singleton instance.
            services.AddSingleton<ViewModelRenavigator<OrderDetailsViewModel>>();
            services.AddSingleton<ViewModelRenavigator<TablesViewModel>>();
            services.AddSingleton<ViewModelRenavigator<GuestViewModel>>();
            services.AddSingleton<ViewModelRenavigator<CustomerInfoViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DeliveryAddressViewModel>>();
            // Shared singleton used by order details, gratuity and receive-payment to reach the
            // settle screen.
            services.AddSingleton<ViewModelRenavigator<SettleViewModel>>();
            services.AddSingleton<ViewModelRenavigator<RateTypeViewModel>>();
            services.AddSingleton<ViewModelRenavigator<OrderSplitViewModel>>();
            services.AddSingleton<ViewModelRenavigator<OrderEvenSplitViewModel>>();
            services.AddSingleton<ViewModelRenavigator<OrderCombineViewModel>>();
            services.AddSingleton<ViewModelRenavigator<DiscountViewModel>>();
            services.AddSingleton<ViewModelRenavigator<GratuityViewModel>>();
            // The type name is spelled RecievePaymentViewModel and must stay identical to the view
            // model registration and factory below for resolution to match.
            services.AddSingleton<ViewModelRenavigator<RecievePaymentViewModel>>();
            // Resolved directly by CreateLayoutViewModel, together with the not-print renavigator
            // on the next line.
            services.AddSingleton<ViewModelRenavigator<OrderNotSyncViewModel>>();
            services.AddSingleton<ViewModelRenavigator<OrderNotPrintViewModel>>();
            services.AddSingleton<ViewModelRenavigator<ShiftEndViewModel>>();
            services.AddSingleton<ViewModelRenavigator<StoreCloseViewModel>>();
            services.AddSingleton<ViewModelRenavigator<LockedUsersViewModel>>();
            services.AddSingleton<ViewModelRenavigator<LockedOrdersViewModel>>();
            services.AddSingleton<ViewModelRenavigator<SyncViewModel>>();
            // Only SyncViewModel's factory requests this renavigator; it is built once and then
            // reused.
            services.AddSingleton<ViewModelRenavigator<ResetServerViewModel>>();
        });

        // Returning the builder that was passed in lets callers chain further configuration calls.
        return host;
    }

    /// <summary>
    /// Registers the view-model factory service, every view model, and for most view models a
    /// BaseViewModel.CreateViewModel&lt;T&gt; delegate. The pattern is a transient registration
    /// that points at a private static factory method, followed by a singleton delegate whose body
    /// asks the provider for T each time it is invoked. The net effect is that holding the delegate
    /// is cheap, while invoking it always runs the factory again and returns a new view model.
    /// </summary>
    public static IHostBuilder AddViewModels(this IHostBuilder host)
    {
        // Deferred like the renavigator callback; the factories referenced here do not run until
        // something resolves their type from the built provider.
        host.ConfigureServices((context, services) =>
        {
            // Singleton mapping of the interface to ViewModelFactory; every factory below that
            // takes IViewModelFactory receives this one instance.
            services.AddSingleton<IViewModelFactory, ViewModelFactory>();

            // Passing a method group of type Func<IServiceProvider, T> selects the factory
            // overload of AddTransient, so the container calls CreateConfirmationBoxViewModel
            // instead of picking a constructor itself.
            services.AddTransient<ConfirmationBoxViewModel>(CreateConfirmationBoxViewModel);
            // Inside this delegate the name services refers to the IServiceProvider handed to the
            // registration, not the outer collection. The outer lambda runs once to make the
            // singleton delegate; the inner lambda runs on each invocation. For example, invoking
            // it twice calls CreateConfirmationBoxViewModel twice and yields two separate objects,
            // because ConfirmationBoxViewModel is transient.
            services.AddSingleton<BaseViewModel.CreateViewModel<ConfirmationBoxViewModel>>(services => () => services.GetRequiredService<ConfirmationBoxViewModel>());

            services.AddTransient<LoginViewModel>(CreateLoginViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<LoginViewModel>>(services => () => services.GetRequiredService<LoginViewModel>());

            services.AddTransient<SetupStoreViewModel>(CreateSetupViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<SetupStoreViewModel>>(services => () => services.GetRequiredService<SetupStoreViewModel>());

            services.AddTransient<SetupStationViewModel>(CreateStationSetupViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<SetupStationViewModel>>(services => () => services.GetRequiredService<SetupStationViewModel>());

            services.AddTransient<DeviceSetupViewModel>(CreateDeviceSetupViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DeviceSetupViewModel>>(services => () => services.GetRequiredService<DeviceSetupViewModel>());

            // ClockInDialogViewModel gets a transient registration but no CreateViewModel
            // delegate, so it can only be obtained by resolving the type itself.
            services.AddTransient<ClockInDialogViewModel>(CreateClockInDialogViewModel);
            // ClockInViewModel's factory takes no dependencies, yet it still goes through the
            // container so the delegate on the next line can produce it.
            services.AddTransient<ClockInViewModel>(CreateClockInViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ClockInViewModel>>(services => () => services.GetRequiredService<ClockInViewModel>());

            services.AddTransient<StaffBankClockInViewModel>(CreateStaffBankClockInViewMOdel);
            services.AddSingleton<BaseViewModel.CreateViewModel<StaffBankClockInViewModel>>(services => () => services.GetRequiredService<StaffBankClockInViewModel>());

            services.AddTransient<CashierClockInViewModel>(CreateCashierClockInViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<CashierClockInViewModel>>(services => () => services.GetRequiredService<CashierClockInViewModel>());

            // StaffLoginViewModel is built by the method named CreateLaunchViewModel; the method
            // name and the type differ, so search by the type when tracing this registration.
            services.AddTransient<StaffLoginViewModel>(CreateLaunchViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<StaffLoginViewModel>>(services => () => services.GetRequiredService<StaffLoginViewModel>());

            services.AddTransient<AllOrdersViewModel>(CreateAllOrdersViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<AllOrdersViewModel>>(services => () => services.GetRequiredService<AllOrdersViewModel>());

            services.AddTransient<MenuViewModel>(CreateMenuViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<MenuViewModel>>(services => () => services.GetRequiredService<MenuViewModel>());

            // The item-level views from here down (menu item, item app, grid, list, sizes,
            // modifiers) each get their own transient instance per request, so state held in one
            // screen's instance is not seen by another unless it lives in a shared service.
            services.AddTransient<MenuItemViewModel>(CreateMenuItemViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<MenuItemViewModel>>(services => () => services.GetRequiredService<MenuItemViewModel>());

            services.AddTransient<ItemAppViewModel>(CreateItemAppViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ItemAppViewModel>>(services => () => services.GetRequiredService<ItemAppViewModel>());

            services.AddTransient<ItemGridViewModel>(CreateItemGridViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ItemGridViewModel>>(services => () => services.GetRequiredService<ItemGridViewModel>());

            services.AddTransient<ItemListViewModel>(CreateItemListViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ItemListViewModel>>(services => () => services.GetRequiredService<ItemListViewModel>());

            services.AddTransient<DineInOrderViewModel>(CreateDineInOrderViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DineInOrderViewModel>>(services => () => services.GetRequiredService<DineInOrderViewModel>());

            services.AddTransient<TakeAwayOrderViewModel>(CreateTakeAwayOrderViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<TakeAwayOrderViewModel>>(services => () => services.GetRequiredService<TakeAwayOrderViewModel>());

            services.AddTransient<DeliveryOrderViewModel>(CreateDeliveryOrderViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DeliveryOrderViewModel>>(services => () => services.GetRequiredService<DeliveryOrderViewModel>());

            services.AddTransient<DriveThruOrderViewModel>(CreateDriveThruOrderViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DriveThruOrderViewModel>>(services => () => services.GetRequiredService<DriveThruOrderViewModel>());

            services.AddTransient<MenuItemSizeViewModel>(CreateMenuItemSizeViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<MenuItemSizeViewModel>>(services => () => services.GetRequiredService<MenuItemSizeViewModel>());

            services.AddTransient<MenuItemModifierViewModel>(CreateMenuItemModifierViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<MenuItemModifierViewModel>>(services => () => services.GetRequiredService<MenuItemModifierViewModel>());

            services.AddTransient<AccountViewModel>(CreateAccountViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<AccountViewModel>>(services => () => services.GetRequiredService<AccountViewModel>());

            services.AddTransient<OrderDetailsViewModel>(CreateOrderDetailsViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderDetailsViewModel>>(services => () => services.GetRequiredService<OrderDetailsViewModel>());

            services.AddTransient<TablesViewModel>(CreateTablesViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<TablesViewModel>>(services => () => services.GetRequiredService<TablesViewModel>());

            services.AddTransient<TablesEditViewModel>(CreateTablesEditViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<TablesEditViewModel>>(services => () => services.GetRequiredService<TablesEditViewModel>());

            services.AddTransient<GuestViewModel>(CreateGuestViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<GuestViewModel>>(services => () => services.GetRequiredService<GuestViewModel>());

            services.AddTransient<CustomerInfoViewModel>(CreateCustomerInfoViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<CustomerInfoViewModel>>(services => () => services.GetRequiredService<CustomerInfoViewModel>());

            services.AddTransient<DeliveryAddressViewModel>(CreateDeliveryAddressViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DeliveryAddressViewModel>>(services => () => services.GetRequiredService<DeliveryAddressViewModel>());

            services.AddTransient<ManagerApprovalViewModel>(CreateManagerApprovalViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ManagerApprovalViewModel>>(services => () => services.GetRequiredService<ManagerApprovalViewModel>());

            services.AddTransient<OrderTypeViewModel>(CreateOrderTypeViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderTypeViewModel>>(services => () => services.GetRequiredService<OrderTypeViewModel>());

            services.AddTransient<SettleViewModel>(CreateSettleViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<SettleViewModel>>(services => () => services.GetRequiredService<SettleViewModel>());

            services.AddTransient<RateTypeViewModel>(CreateRateTypeViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<RateTypeViewModel>>(services => () => services.GetRequiredService<RateTypeViewModel>());

            services.AddTransient<OrderSplitViewModel>(CreateOrderSplitViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderSplitViewModel>>(services => () => services.GetRequiredService<OrderSplitViewModel>());

            // OrderEvenSplitViewModel follows the same transient-instance pattern as its
            // neighbours.
            services.AddTransient<OrderEvenSplitViewModel>(CreateOrderEvenSplitViewModel);
            // This is the one delegate registered as transient instead of singleton, so each
            // resolution returns a new delegate object; invoking either kind still resolves a
            // fresh OrderEvenSplitViewModel, so callers see the same view-model behaviour.
            services.AddTransient<BaseViewModel.CreateViewModel<OrderEvenSplitViewModel>>(services => () => services.GetRequiredService<OrderEvenSplitViewModel>());

            services.AddTransient<OrderCombineViewModel>(CreateOrderCombineViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderCombineViewModel>>(services => () => services.GetRequiredService<OrderCombineViewModel>());

            services.AddTransient<DiscountViewModel>(CreateDiscountViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DiscountViewModel>>(services => () => services.GetRequiredService<DiscountViewModel>());

            services.AddTransient<DiscountItemViewModel>(CreateDiscountItemViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<DiscountItemViewModel>>(services => () => services.GetRequiredService<DiscountItemViewModel>());

            services.AddTransient<GratuityViewModel>(CreateGratuityViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<GratuityViewModel>>(services => () => services.GetRequiredService<GratuityViewModel>());

            services.AddTransient<RecievePaymentViewModel>(CreateRecievePaymentViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<RecievePaymentViewModel>>(services => () => services.GetRequiredService<RecievePaymentViewModel>());

            services.AddTransient<PizzaToppingsViewModel>(CreatePizzaToppingsViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<PizzaToppingsViewModel>>(services => () => services.GetRequiredService<PizzaToppingsViewModel>());

            services.AddTransient<PizzaToppingsSizeViewModel>(CreatePizzaToppingsSizeViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<PizzaToppingsSizeViewModel>>(services => () => services.GetRequiredService<PizzaToppingsSizeViewModel>());

            services.AddTransient<PizzaToppingsCrustAreaViewModel>(CreatePizzaToppingsCrustAreaViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<PizzaToppingsCrustAreaViewModel>>(services => () => services.GetRequiredService<PizzaToppingsCrustAreaViewModel>());

            services.AddTransient<OrderNotSyncViewModel>(CreateOrderNotSyncViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderNotSyncViewModel>>(services => () => services.GetRequiredService<OrderNotSyncViewModel>());

            services.AddTransient<OrderNotPrintViewModel>(CreateOrderNotPrintViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<OrderNotPrintViewModel>>(services => () => services.GetRequiredService<OrderNotPrintViewModel>());

            services.AddTransient<ShiftEndViewModel>(CreateShiftEndViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ShiftEndViewModel>>(services => () => services.GetRequiredService<ShiftEndViewModel>());

            services.AddTransient<StoreCloseViewModel>(CreateStoreCloseViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<StoreCloseViewModel>>(services => () => services.GetRequiredService<StoreCloseViewModel>());

            services.AddTransient<LockedUsersViewModel>(CreateLockedUsersViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<LockedUsersViewModel>>(services => () => services.GetRequiredService<LockedUsersViewModel>());

            services.AddTransient<LockedOrdersViewModel>(CreateLockedOrdersViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<LockedOrdersViewModel>>(services => () => services.GetRequiredService<LockedOrdersViewModel>());

            services.AddTransient<AutoLogoutViewModel>(CreateAutoLogoutViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<AutoLogoutViewModel>>(services => () => services.GetRequiredService<AutoLogoutViewModel>());

            services.AddTransient<MessageViewModel>(CreateMessageViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<MessageViewModel>>(services => () => services.GetRequiredService<MessageViewModel>());

            services.AddTransient<SyncViewModel>(CreateSyncViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<SyncViewModel>>(services => () => services.GetRequiredService<SyncViewModel>());

            // ResetServerViewModel is built by the method named CreateUpdateStationViewModel,
            // another case where the factory name and its result type differ.
            services.AddTransient<ResetServerViewModel>(CreateUpdateStationViewModel);
            services.AddSingleton<BaseViewModel.CreateViewModel<ResetServerViewModel>>(services => () => services.GetRequiredService<ResetServerViewModel>());

            // LayoutViewModel is registered transient with no CreateViewModel delegate beside it,
            // so it is obtained only by resolving LayoutViewModel directly.
            services.AddTransient<LayoutViewModel>(CreateLayoutViewModel);
        });
        // Like the renavigator method, this returns the incoming builder for chaining.
        return host;
    }

    /// <summary>
    /// Builds the layout view model through its static CreateInstance, passing authentication,
    /// navigation, window and message state, station and order services, the response handler, and
    /// the renavigators for the not-synced and not-printed order screens. Arguments are positional,
    /// so a reordered CreateInstance signature fails to compile unless two swapped parameters share
    /// a type. Each GetRequiredService call throws if its type was never registered, which surfaces
    /// the first time a LayoutViewModel is requested rather than at startup.
    /// </summary>
    private static LayoutViewModel CreateLayoutViewModel(IServiceProvider services)
    {
        return LayoutViewModel.CreateInstance(services.GetRequiredService<IAuthenticator>(),
                services.GetRequiredService<INavigator>(),
                services.GetRequiredService<IWindowStateManager>(),
                services.GetRequiredService<IViewModelFactory>(),
                services.GetRequiredService<IMessageStateManager>(),
                services.GetRequiredService<IStationService>(),
                services.GetRequiredService<ViewModelRenavigator<OrderNotSyncViewModel>>(),
                services.GetRequiredService<ViewModelRenavigator<OrderNotPrintViewModel>>(),
                services.GetRequiredService<IOrderService>(),
                services.GetRequiredService<IResponseHandler>());
    }

    /// <summary>
    /// Constructs the login view model with window state, the authenticator, message state, and the
    /// renavigator that leads to store setup, which is the only navigation target it is given here.
    /// </summary>
    private static LoginViewModel CreateLoginViewModel(IServiceProvider services)
    {
        var viewModel = new LoginViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<SetupStoreViewModel>>(),
            services.GetRequiredService<IMessageStateManager>());

        return viewModel;
    }

    /// <summary>
    /// Builds SetupStoreViewModel despite the shorter method name; it receives the store service
    /// and the renavigator to station setup, linking the store-setup screen to the station-setup
    /// screen.
    /// </summary>
    private static SetupStoreViewModel CreateSetupViewModel(IServiceProvider services)
    {
        var viewModel = new SetupStoreViewModel(
            services.GetRequiredService<IStoreService>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<SetupStationViewModel>>(),
            services.GetRequiredService<IMessageStateManager>()
        );

        return viewModel;
    }

    /// <summary>
    /// Builds the station-setup view model; besides store and station services it is handed only
    /// the staff-login renavigator as a navigation target, so station setup leads on to staff
    /// login.
    /// </summary>
    private static SetupStationViewModel CreateStationSetupViewModel(IServiceProvider services)
    {
        var viewModel = new SetupStationViewModel(
            services.GetRequiredService<IStoreService>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IStationService>());
        return viewModel;
    }

    /// <summary>
    /// Device setup gets window state, the authenticator, message state and the staff-login
    /// renavigator; unlike station setup it receives no store or station service from this factory.
    /// </summary>
    private static DeviceSetupViewModel CreateDeviceSetupViewModel(IServiceProvider services)
    {
        var viewModel = new DeviceSetupViewModel(services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IMessageStateManager>());
        return viewModel;
    }

    /// <summary>
    /// The services parameter is required by the Func&lt;IServiceProvider, T&gt; shape of the
    /// registration; this factory constructs ClockInViewModel with no arguments and resolves
    /// nothing.
    /// </summary>
    private static ClockInViewModel CreateClockInViewModel(IServiceProvider services)
    {
        var viewModel = new ClockInViewModel();
        return viewModel;
    }

    /// <summary>
    /// The clock-in dialog receives the singleton renavigator for ClockInViewModel, so every dialog
    /// instance navigates through the same renavigator object.
    /// </summary>
    private static ClockInDialogViewModel CreateClockInDialogViewModel(IServiceProvider services)
    {
        var viewModel = new ClockInDialogViewModel(
            services.GetRequiredService<ViewModelRenavigator<ClockInViewModel>>());
        return viewModel;
    }

    /// <summary>
    /// StaffBankClockInViewModel is created through its static CreateInstance with sixteen
    /// dependencies, including the clock-in, menu, slip, sync and order services, the
    /// Func&lt;PrinterModel, IPOSPrinter&gt; printer factory, and the Func&lt;enumOrderType,
    /// IOrderStore&gt; store factory. Those two Func types must be registered as exactly these
    /// delegate types; the container does not synthesise them from other registrations here. Its
    /// only renavigator argument is the one for staff login.
    /// </summary>
    private static StaffBankClockInViewModel CreateStaffBankClockInViewMOdel(IServiceProvider services)
    {
        var viewModel = StaffBankClockInViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IClockInService>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Takes exactly the same sixteen dependencies in the same order as the staff-bank clock-in
    /// factory above, but calls CashierClockInViewModel.CreateInstance; a change to one signature
    /// is not reflected in the other automatically, so keep both factories aligned by hand if they
    /// must stay parallel.
    /// </summary>
    private static CashierClockInViewModel CreateCashierClockInViewModel(IServiceProvider services)
    {
        var viewModel = CashierClockInViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IClockInService>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Builds StaffLoginViewModel with three onward renavigators (all orders, staff-bank clock-in,
    /// cashier clock-in) and an IOptionsMonitor over AppSettings, written with its fully qualified
    /// name. IOptionsMonitor lets the view model read the current settings value after
    /// configuration reloads instead of a snapshot taken at construction. Because the two clock-in
    /// renavigators are transient, each StaffLoginViewModel gets its own pair.
    /// </summary>
    private static StaffLoginViewModel CreateLaunchViewModel(IServiceProvider services)
    {
        var viewModel = StaffLoginViewModel.CreateInstance(
            services.GetRequiredService<IStoreService>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<StaffBankClockInViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<CashierClockInViewModel>>(),
            services.GetRequiredService<IOptionsMonitor<ZALVALIN.Common.Models.AppSettings>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<IStationService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// MenuViewModel needs only window state, the navigator, the view-model factory and app state;
    /// the detailed menu services are passed instead to the item-level view models below.
    /// </summary>
    private static MenuViewModel CreateMenuViewModel(IServiceProvider services)
    {
        var viewModel = MenuViewModel.CreateInstance(services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// MenuItemViewModel has the longest dependency list among the menu views: menu store and HTTP
    /// service, order store factory, order, slip, store and discount services, the printer factory,
    /// and renavigators back to staff login and all orders. Argument order matters only where types
    /// coincide, but keeping the same order as CreateInstance avoids silent swaps if two parameters
    /// ever share a type.
    /// </summary>
    private static MenuItemViewModel CreateMenuItemViewModel(IServiceProvider services)
    {
        var viewModel = MenuItemViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IStoreService>(),
            services.GetRequiredService<IDiscountService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// ItemAppViewModel, ItemGridViewModel and ItemListViewModel are built with an identical list
    /// of seven dependencies in identical order, via their constructors rather than a static
    /// CreateInstance.
    /// </summary>
    private static ItemAppViewModel CreateItemAppViewModel(IServiceProvider services)
    {
        var viewModel = new ItemAppViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// Same seven dependencies as ItemAppViewModel; window state, navigator, factory, menu store,
    /// menu HTTP service, order store factory and app state.
    /// </summary>
    private static ItemGridViewModel CreateItemGridViewModel(IServiceProvider services)
    {
        var viewModel = new ItemGridViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// Third of the three item views sharing one dependency list; any new dependency needed by all
    /// three must be added in each factory separately.
    /// </summary>
    private static ItemListViewModel CreateItemListViewModel(IServiceProvider services)
    {
        var viewModel = new ItemListViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// The four order-type view models (dine-in, take-away, delivery, drive-thru) are built by
    /// parallel CreateInstance calls with the same twelve arguments in the same order. Each
    /// receives both Func&lt;enumOrderType, IOrderStore&gt; and Func&lt;enumOrderType, IOrder&gt;,
    /// so the order type chosen at call time, not at registration, decides which store and order
    /// object it works with.
    /// </summary>
    private static DineInOrderViewModel CreateDineInOrderViewModel(IServiceProvider services)
    {
        var viewModel = DineInOrderViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IDiscountService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Identical argument list to the dine-in factory, routed to
    /// TakeAwayOrderViewModel.CreateInstance.
    /// </summary>
    private static TakeAwayOrderViewModel CreateTakeAwayOrderViewModel(IServiceProvider services)
    {
        var viewModel = TakeAwayOrderViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IDiscountService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Identical argument list to the dine-in factory, routed to
    /// DeliveryOrderViewModel.CreateInstance.
    /// </summary>
    private static DeliveryOrderViewModel CreateDeliveryOrderViewModel(IServiceProvider services)
    {
        var viewModel = DeliveryOrderViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IDiscountService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Identical argument list to the dine-in factory, routed to
    /// DriveThruOrderViewModel.CreateInstance; the four factories do not share code, so each must
    /// be edited on its own.
    /// </summary>
    private static DriveThruOrderViewModel CreateDriveThruOrderViewModel(IServiceProvider services)
    {
        var viewModel = DriveThruOrderViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IDiscountService>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// Shares the item views' seven-dependency list, built through the constructor.
    /// </summary>
    private static MenuItemSizeViewModel CreateMenuItemSizeViewModel(IServiceProvider services)
    {
        var viewModel = new MenuItemSizeViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// The modifier view model takes a shorter list than the size view: no view-model factory and
    /// no menu HTTP service, only window state, navigator, menu store, order store factory and app
    /// state.
    /// </summary>
    private static MenuItemModifierViewModel CreateMenuItemModifierViewModel(IServiceProvider services)
    {
        var viewModel = new MenuItemModifierViewModel(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IMenuStore>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>());
        return viewModel;
    }

    /// <summary>
    /// AccountViewModel is constructed with five renavigators: staff login, both clock-in variants,
    /// locked users and locked orders. The two clock-in renavigators are transient, so this
    /// instance gets its own copies, separate from those held by any StaffLoginViewModel, while the
    /// other three are the shared singletons.
    /// </summary>
    private static AccountViewModel CreateAccountViewModel(IServiceProvider services)
    {
        var viewModel = new AccountViewModel(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<StaffBankClockInViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<CashierClockInViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ViewModelRenavigator<LockedUsersViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<LockedOrdersViewModel>>(),
            services.GetRequiredService<IResponseHandler>());
        return viewModel;
    }

    /// <summary>
    /// AllOrdersViewModel receives renavigators to order details, staff login, tables, customer
    /// info and menu, plus an IRecursiveTaskScheduler and the sync data service. The renavigators
    /// are the singleton instances, so every AllOrdersViewModel created by this factory navigates
    /// through the same objects as the other screens that request them.
    /// </summary>
    private static AllOrdersViewModel CreateAllOrdersViewModel(IServiceProvider services)
    {
        var viewModel = AllOrdersViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<OrderDetailsViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<TablesViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<CustomerInfoViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IRecursiveTaskScheduler>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// OrderDetailsViewModel is given renavigators both to menu and all orders and onward to
    /// settle, with slip and printer dependencies and its own IRecursiveTaskScheduler request;
    /// whether that scheduler is shared with AllOrdersViewModel depends on the scheduler's own
    /// registration.
    /// </summary>
    private static OrderDetailsViewModel CreateOrderDetailsViewModel(IServiceProvider services)
    {
        var viewModel = OrderDetailsViewModel.CreateInstance(
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<SettleViewModel>>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IRecursiveTaskScheduler>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// TablesViewModel takes the table service and the guest renavigator, so this factory wires the
    /// tables screen to lead into guest entry.
    /// </summary>
    private static TablesViewModel CreateTablesViewModel(IServiceProvider services)
    {
        var viewModel = TablesViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<ITableService>(),
            services.GetRequiredService<ViewModelRenavigator<GuestViewModel>>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// TablesEditViewModel has no CreateInstance partner renavigator at all; it receives services
    /// and state managers only, with no navigation target from this factory.
    /// </summary>
    private static TablesEditViewModel CreateTablesEditViewModel(IServiceProvider services)
    {
        var viewModel = TablesEditViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<ITableService>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// GuestViewModel is constructed with renavigators to menu and to staff login, continuing the
    /// flow from tables to guest to menu.
    /// </summary>
    private static GuestViewModel CreateGuestViewModel(IServiceProvider services)
    {
        var viewModel = new GuestViewModel(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// CustomerInfoViewModel gets the customer-info service and the menu renavigator, alongside the
    /// order, helper and app-state dependencies the other order screens use.
    /// </summary>
    private static CustomerInfoViewModel CreateCustomerInfoViewModel(IServiceProvider services)
    {
        var viewModel = CustomerInfoViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<ICustomerInfoService>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IResponseHandler>());

        return viewModel;
    }

    /// <summary>
    /// DeliveryAddressViewModel takes only five dependencies: message and window state, the order
    /// store factory, app state and the menu renavigator; it receives no authenticator from this
    /// factory.
    /// </summary>
    private static DeliveryAddressViewModel CreateDeliveryAddressViewModel(IServiceProvider services)
    {
        var viewModel = DeliveryAddressViewModel.CreateInstance(
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>());

        return viewModel;
    }

    /// <summary>
    /// ManagerApprovalViewModel combines store, order, sync and slip services with the printer
    /// factory and an all-orders renavigator. The closing parenthesis on its own line is purely
    /// layout; argument order still matches CreateInstance positionally.
    /// </summary>
    private static ManagerApprovalViewModel CreateManagerApprovalViewModel(IServiceProvider services)
    {
        var viewModel = ManagerApprovalViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IStoreService>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IResponseHandler>()
        );

        return viewModel;
    }
    /// <summary>
    /// OrderTypeViewModel is constructed with renavigators to tables, customer info and menu, the
    /// same three onward targets that AllOrdersViewModel receives, plus staff login.
    /// </summary>
    private static OrderTypeViewModel CreateOrderTypeViewModel(IServiceProvider services)
    {
        var viewModel = new OrderTypeViewModel(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<TablesViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<CustomerInfoViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<MenuViewModel>>(),
            services.GetRequiredService<IOrderService>());

        return viewModel;
    }

    /// <summary>
    /// SettleViewModel has the widest navigation fan-out here, with renavigators to all orders,
    /// order split, even split, combine, gratuity, discount and receive payment. All seven are
    /// singletons, so repeated SettleViewModel instances share them; only the view model itself is
    /// new per request.
    /// </summary>
    private static SettleViewModel CreateSettleViewModel(IServiceProvider services)
    {
        var viewModel = SettleViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<Func<enumOrderType, IOrder>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<OrderSplitViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<OrderEvenSplitViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<OrderCombineViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<GratuityViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<DiscountViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<RecievePaymentViewModel>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IClockInService>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IResponseHandler>()
        );

        return viewModel;
    }

    /// <summary>
    /// RateTypeViewModel takes a gratuity renavigator as its only navigation target, with the order
    /// store factory, app state and window state.
    /// </summary>
    private static RateTypeViewModel CreateRateTypeViewModel(IServiceProvider services)
    {
        var viewModel = new RateTypeViewModel(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<GratuityViewModel>>(),
            services.GetRequiredService<IWindowStateManager>());

        return viewModel;
    }

    /// <summary>
    /// The split, even-split and combine view models each take the same three arguments: the order
    /// store factory, app state and the order-details renavigator they return through.
    /// </summary>
    private static OrderSplitViewModel CreateOrderSplitViewModel(IServiceProvider services)
    {
        var viewModel = OrderSplitViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<OrderDetailsViewModel>>());

        return viewModel;
    }

    /// <summary>
    /// Same three arguments as the split factory; the transient delegate registration for this type
    /// does not change how the view model itself is built.
    /// </summary>
    private static OrderEvenSplitViewModel CreateOrderEvenSplitViewModel(IServiceProvider services)
    {
        var viewModel = OrderEvenSplitViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<OrderDetailsViewModel>>());

        return viewModel;
    }

    /// <summary>
    /// Same three arguments as the split factory, routed to OrderCombineViewModel.CreateInstance.
    /// </summary>
    private static OrderCombineViewModel CreateOrderCombineViewModel(IServiceProvider services)
    {
        var viewModel = OrderCombineViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<OrderDetailsViewModel>>());

        return viewModel;
    }

    /// <summary>
    /// DiscountViewModel and DiscountItemViewModel are constructed with the same four dependencies
    /// in the same order: order store factory, app state, window state and message state.
    /// </summary>
    private static DiscountViewModel CreateDiscountViewModel(IServiceProvider services)
    {
        var viewModel = new DiscountViewModel(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>());

        return viewModel;
    }

    /// <summary>
    /// Mirrors the discount factory exactly; only the constructed type differs.
    /// </summary>
    private static DiscountItemViewModel CreateDiscountItemViewModel(IServiceProvider services)
    {
        var viewModel = new DiscountItemViewModel(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>());

        return viewModel;
    }

    /// <summary>
    /// GratuityViewModel receives the settle renavigator, so gratuity leads back to settle while
    /// settle itself holds a gratuity renavigator; because both are renavigators rather than view
    /// models, resolving one factory does not pull the other view model through these calls.
    /// </summary>
    private static GratuityViewModel CreateGratuityViewModel(IServiceProvider services)
    {
        var viewModel = new GratuityViewModel(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<SettleViewModel>>());

        return viewModel;
    }

    /// <summary>
    /// RecievePaymentViewModel gets renavigators to both order details and settle, plus helper and
    /// message services, giving it two ways out from this factory.
    /// </summary>
    private static RecievePaymentViewModel CreateRecievePaymentViewModel(IServiceProvider services)
    {
        var viewModel = RecievePaymentViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<OrderDetailsViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<SettleViewModel>>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IMessageStateManager>());

        return viewModel;
    }

    /// <summary>
    /// PizzaToppingsViewModel takes the order store factory, app state, menu HTTP service and menu
    /// store, with no window state manager in its list.
    /// </summary>
    private static PizzaToppingsViewModel CreatePizzaToppingsViewModel(IServiceProvider services)
    {
        var viewModel = PizzaToppingsViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<IMenuStore>());
        return viewModel;
    }

    /// <summary>
    /// The size variant adds IWindowStateManager between the menu HTTP service and the menu store;
    /// its CreateInstance order differs from the toppings factory above.
    /// </summary>
    private static PizzaToppingsSizeViewModel CreatePizzaToppingsSizeViewModel(IServiceProvider services)
    {
        var viewModel = PizzaToppingsSizeViewModel.CreateInstance(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMenuStore>());
        return viewModel;
    }

    /// <summary>
    /// The crust-area view model is built by its constructor and takes the helper service in place
    /// of the menu store used by the other two pizza factories.
    /// </summary>
    private static PizzaToppingsCrustAreaViewModel CreatePizzaToppingsCrustAreaViewModel(IServiceProvider services)
    {
        var viewModel = new PizzaToppingsCrustAreaViewModel(
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IMenuHttpService>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IHelperService>());
        return viewModel;
    }

    /// <summary>
    /// OrderNotSyncViewModel needs window and message state, the authenticator, the all-orders
    /// renavigator and the sync data service; CreateLayoutViewModel holds the renavigator that
    /// leads here.
    /// </summary>
    private static OrderNotSyncViewModel CreateOrderNotSyncViewModel(IServiceProvider services)
    {
        var viewModel = OrderNotSyncViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ISyncDataService>());
        return viewModel;
    }

    /// <summary>
    /// OrderNotPrintViewModel adds slip, order and sync services and the printer factory to the
    /// same base as the not-synced view, also returning through the all-orders renavigator.
    /// </summary>
    private static OrderNotPrintViewModel CreateOrderNotPrintViewModel(IServiceProvider services)
    {
        var viewModel = OrderNotPrintViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ISlipHttpService>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<Func<PrinterModel, IPOSPrinter>>());

        return viewModel;
    }


    /// <summary>
    /// ShiftEndViewModel receives only window and message state from this factory.
    /// </summary>
    private static ShiftEndViewModel CreateShiftEndViewModel(IServiceProvider services)
    {
        var viewModel = ShiftEndViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>()
        );

        return viewModel;
    }

    /// <summary>
    /// StoreCloseViewModel is built with the same two state managers as the shift-end view model
    /// and nothing else.
    /// </summary>
    private static StoreCloseViewModel CreateStoreCloseViewModel(IServiceProvider services)
    {
        var viewModel = StoreCloseViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IMessageStateManager>()
        );

        return viewModel;
    }

    /// <summary>
    /// LockedUsersViewModel uses IAccountService where the locked-orders factory below uses
    /// IOrderService; otherwise both take the same dependencies in the same order, including the
    /// all-orders renavigator.
    /// </summary>
    private static LockedUsersViewModel CreateLockedUsersViewModel(IServiceProvider services)
    {
        var viewModel = LockedUsersViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IAccountService>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>()
        );

        return viewModel;
    }

    /// <summary>
    /// Parallel to the locked-users factory, differing only in the order service argument and the
    /// type created.
    /// </summary>
    private static LockedOrdersViewModel CreateLockedOrdersViewModel(IServiceProvider services)
    {
        var viewModel = LockedOrdersViewModel.CreateInstance(
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IHelperService>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<IViewModelFactory>(),
            services.GetRequiredService<INavigator>()
        );

        return viewModel;
    }

    /// <summary>
    /// The confirmation box needs only window state, which keeps it cheap to create on every
    /// invocation of its CreateViewModel delegate.
    /// </summary>
    private static ConfirmationBoxViewModel CreateConfirmationBoxViewModel(IServiceProvider services)
    {
        var viewModel = new ConfirmationBoxViewModel(
            services.GetRequiredService<IWindowStateManager>());
        return viewModel;
    }

    /// <summary>
    /// AutoLogoutViewModel takes an IRecursiveTaskScheduler together with the staff-login
    /// renavigator, the authenticator, the order store factory, app state and the order service.
    /// </summary>
    private static AutoLogoutViewModel CreateAutoLogoutViewModel(IServiceProvider services)
    {
        var viewModel = AutoLogoutViewModel.CreateInstance(
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<IRecursiveTaskScheduler>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<IOrderService>());
        return viewModel;
    }

    /// <summary>
    /// MessageViewModel is constructed with the sync renavigator and window state, so the message
    /// screen's only navigation target from this factory is the sync screen.
    /// </summary>
    private static MessageViewModel CreateMessageViewModel(IServiceProvider services)
    {
        var viewModel = new MessageViewModel(
            services.GetRequiredService<ViewModelRenavigator<SyncViewModel>>(),
            services.GetRequiredService<IWindowStateManager>());
        return viewModel;
    }

    /// <summary>
    /// SyncViewModel receives renavigators to staff login, all orders and reset server, with the
    /// sync, order and app-state dependencies; reset server is reachable only through this view
    /// model among the factories here.
    /// </summary>
    private static SyncViewModel CreateSyncViewModel(IServiceProvider services)
    {
        var viewModel = new SyncViewModel(
            services.GetRequiredService<ISyncDataService>(),
            services.GetRequiredService<IAuthenticator>(),
            services.GetRequiredService<IWindowStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
            services.GetRequiredService<IMessageStateManager>(),
            services.GetRequiredService<Func<enumOrderType, IOrderStore>>(),
            services.GetRequiredService<IOrderService>(),
            services.GetRequiredService<IAppStateManager>(),
            services.GetRequiredService<ViewModelRenavigator<AllOrdersViewModel>>(),
            services.GetRequiredService<ViewModelRenavigator<ResetServerViewModel>>());
        return viewModel;
    }

    /// <summary>
    /// Despite its name, this factory returns a ResetServerViewModel built with the staff-login
    /// renavigator, the station service and the two state managers, in that constructor order.
    /// </summary>
    private static ResetServerViewModel CreateUpdateStationViewModel(IServiceProvider services)
    {
        var viewModel = new ResetServerViewModel(
           services.GetRequiredService<ViewModelRenavigator<StaffLoginViewModel>>(),
           services.GetRequiredService<IStationService>(),
           services.GetRequiredService<IMessageStateManager>(),
           services.GetRequiredService<IWindowStateManager>());
        return viewModel;
    }
}
