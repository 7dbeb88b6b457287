/*
 * Starts a new order of the type given as the parameter, for the signed-in staff member. It
 * records the type on the app state, hides the data dialog, takes the order object the resolver
 * gives for that type and fills in the station and staff identities. It then sets the order name,
 * an empty discount, the "New" number and the type on the order store, and finally unschedules and
 * cancels auto-logout. Subclasses share the app state manager and view model factory.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;

namespace ZALVALIN.POS.Windows.Commands
{
    public abstract class OrderBaseCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager;
        private readonly IHelperService helperService;
        protected IAppStateManager appStateManager;
        private readonly Func<enumOrderType, IOrder> CurrentOrderResolver;
        protected readonly IViewModelFactory viewModelFactory;

        public OrderBaseCommand(IAuthenticator authenticator, IMessageStateManager messageStateManager, Navigators.IRenavigator renavigator, IWindowStateManager windowStateManager, IOrderStore orderStateManager, IHelperService helperService, Func<enumOrderType, IOrder> CurrentOrderResolver, IAppStateManager appStateManager, IViewModelFactory viewModelFactory) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.helperService = helperService;
            this.CurrentOrderResolver = CurrentOrderResolver;
            this.appStateManager = appStateManager;
            this.viewModelFactory = viewModelFactory;
        }

        public override void Execute(object parameter)
        {
            // Nothing happens unless the parameter is an enumOrderType and CurrentStaff is set,
            // because the staff fields are read below.
            if (parameter is enumOrderType && authenticator.CurrentStaff != null)
            {
                appStateManager.OrderType = (enumOrderType)parameter;
                windowStateManager.showDataDialog = false;
                orderStateManager.Order = CurrentOrderResolver(appStateManager.OrderType);
                // The same order type is written to the app state, to the order and, further down,
                // to the store, so all three agree.
                orderStateManager.Order.OrderType = appStateManager.OrderType;
                orderStateManager.Order.StationId = authenticator.StationInfo.id;
                orderStateManager.Order.StationSyncId = authenticator.StationInfo.syncId;
                orderStateManager.Order.StaffAccessId = authenticator.CurrentStaff.id;
                orderStateManager.Order.StaffAccessSyncId = authenticator.CurrentStaff.syncId;
                orderStateManager.Order.IsOnline = false;
                // The staff name is built as FirstName and LastName joined by one space.
                orderStateManager.Order.StaffName = $"{authenticator.CurrentStaff.FirstName} {authenticator.CurrentStaff.LastName}";
                orderStateManager.OrderName = helperService.GetOrderTypeName(appStateManager.OrderType);
                InitDiscount();
                orderStateManager.OrderNo = "New";
                orderStateManager.OrderType = appStateManager.OrderType;
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
            }
        }
        private void InitDiscount()
        {
            // Replaces any discount already on the order object with a new Discount.
            orderStateManager.Order.discount = new Discount();
        }
    }
}
