/*
 * Extends the shared order view model for dine-in orders, mirroring the order's table and guest
 * count into bindable properties. Values are copied once from the store's DineInOrder during Init,
 * then refreshed from IDineInOrderStore whenever its table or guest events fire. The table and
 * guest edit commands get this view model, the order store, navigation, the view model factory and
 * window state. CreateInstance is the construction path that runs Init, and Dispose detaches both
 * event handlers before base cleanup.
 */
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using ZALVALIN.POS.Windows.Commands;
using System.Windows;
using System.Windows.Input;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Models;
using System.Security.Policy;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DineInOrderViewModel : OrderViewModel
    {

        /// <summary>
        /// TableId and TableSyncId are plain auto-properties that raise no change notification of
        /// their own.
        /// </summary>
        public int TableId { get; set; }
        public string TableSyncId { get; set; }
        private String _TableName { get; set; }
        public String TableName { 
            get => _TableName; 
            // Also raises TableId because that property has no notifying setter; a binding to
            // TableId reads its value at the moment TableName is assigned.
            set { _TableName = value;  NotifyPropertyChanged(nameof(TableId)); NotifyPropertyChanged(nameof(TableName)); } 
        }
        
        /// <summary>
        /// The guest count is held as a string, copied as-is from DineInOrder.Guest and from the
        /// store's Guests.
        /// </summary>
        private String _Guests { get; set; }
        public String Guests { 
            get => _Guests;
            set { _Guests = value;  NotifyPropertyChanged(nameof(Guests)); }
        }

        public ICommand TableEditCommand { get; set; }
        public ICommand GuestEditCommand { get; set; }

        public DineInOrderViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator renavigator, IWindowStateManager windowStateManager
            ,Func<Domain.Common.Models.enumOrderType,IOrderStore> orderStateManagerResolver, 
            Func<Domain.Common.Models.enumOrderType, IOrder> CurrentOrderResolver,
            INavigator navigator , IViewModelFactory viewModelFactory, IAppStateManager appStateManager, IMenuStore menuStateManager, IDiscountService discountService,
            IResponseHandler responseHandler)
            : base(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory,appStateManager, menuStateManager, discountService, responseHandler)
        {
            ((IDineInOrderStore)orderStateManager).TableChangedEvent  += OnTableChanged;
            ((IDineInOrderStore)orderStateManager).GuestChangedEvent  += OnGuestsChanged;
           
            // Both commands are built after the event subscriptions and use the store that the
            // base constructor resolved.
            TableEditCommand = new TableEditCommand(this, orderStateManager, navigator, viewModelFactory, windowStateManager);
            GuestEditCommand = new GuestEditCommand(this, orderStateManager, navigator, viewModelFactory, windowStateManager);

           
        }

        public static DineInOrderViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager,
                                IRenavigator renavigator,
                                IWindowStateManager windowStateManager,
                                Func<Domain.Common.Models.enumOrderType,IOrderStore> orderStateManagerResolver ,
                                Func<Domain.Common.Models.enumOrderType, IOrder> CurrentOrderResolver,
                                INavigator navigator, 
                                IViewModelFactory viewModelFactory,
                                IAppStateManager appStateManager,
                                IMenuStore menuStateManager,
                                IDiscountService discountService,
                                IResponseHandler responseHandler)
        {
            DineInOrderViewModel viewModel = new DineInOrderViewModel(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager, discountService, responseHandler);

            // Init is called here rather than in the constructor, so a view model built directly
            // with new has empty table and guest fields.
            viewModel.Init();

            return viewModel;
        }
        protected override void Init()
        {
            // Base initialization runs before the dine-in fields are copied from the order.
            base.Init();
            // The direct cast requires the store's Order to be a DineInOrder; any other type
            // throws InvalidCastException, and a null Order throws NullReferenceException when
            // Guest is read.
            Guests = ((DineInOrder)orderStateManager.Order).Guest;
            TableName = ((DineInOrder)orderStateManager.Order).TableName;
            TableId = ((DineInOrder)orderStateManager.Order).TableId;
            TableSyncId = ((DineInOrder)orderStateManager.Order).TableSyncId;

            // A null CurrentOrder gives false instead of an exception; otherwise the result is
            // true only for the DineIn order type.
            IsDineIn = CurrentOrder != null &&  CurrentOrder.OrderType == Domain.Common.Models.enumOrderType.DineIn;
        }

  
        /// <summary>
        /// Reads from the store interface rather than the order object, taking whatever values the
        /// store exposes when it raises TableChangedEvent.
        /// </summary>
        private void OnTableChanged()
        {
            TableName = ((IDineInOrderStore)orderStateManager).TableName;
            TableId = ((IDineInOrderStore)orderStateManager).TableId;
            TableSyncId = ((IDineInOrderStore)orderStateManager).TableSyncId;
        }
        private void OnGuestsChanged()
        {
            Guests = ((IDineInOrderStore)orderStateManager).Guests;
        }
        ~DineInOrderViewModel()
        {
        }

        /// <summary>
        /// Both handlers are removed before base.Dispose so the store's events no longer reference
        /// this instance after disposal.
        /// </summary>
        public override void Dispose()
        {
            ((IDineInOrderStore)orderStateManager).TableChangedEvent -= OnTableChanged;
            ((IDineInOrderStore)orderStateManager).GuestChangedEvent -= OnGuestsChanged;
            base.Dispose();
        }
    }
}
