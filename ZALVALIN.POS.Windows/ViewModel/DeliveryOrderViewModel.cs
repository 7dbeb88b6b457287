/*
 * Extends the shared order view model for delivery orders by keeping a displayable customer name
 * in step with the order store. The constructor casts the base class's orderStateManager to
 * IDeliveryOrderStore and subscribes to its customer-info event. Each time that event fires,
 * CustomerName is rebuilt from the first and last name. CreateInstance runs Init after
 * construction, and Dispose removes the subscription before the base cleanup.
 */
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DeliveryOrderViewModel : OrderViewModel
    {
        /// <summary>
        /// Backing storage for CustomerName; assign through the public property so the change
        /// notification is raised.
        /// </summary>
        private string _CustomerName { get; set; }
        public String CustomerName 
        { 
            get => _CustomerName; 
            set { _CustomerName = value;  NotifyPropertyChanged(nameof(CustomerName)); } 
        }
        /// <summary>
        /// The direct cast requires the store resolved by the base constructor to implement
        /// IDeliveryOrderStore; any other store type makes the constructor throw
        /// InvalidCastException.
        /// </summary>
        public DeliveryOrderViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator renavigator, IWindowStateManager windowStateManager, Func<Domain.Common.Models.enumOrderType, IOrderStore> orderStateManagerResolver, Func<Domain.Common.Models.enumOrderType, IOrder> CurrentOrderResolver, INavigator navigator, IViewModelFactory viewModelFactory, IAppStateManager appStateManager, IMenuStore menuStateManager, IDiscountService discountService, IResponseHandler responseHandler) 
                : base(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager, discountService, responseHandler)
        {
            ((IDeliveryOrderStore)orderStateManager).CustomerInfoChangedEvent += OnCustomerInfoChanged;
        }

        public static DeliveryOrderViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, 
                                IRenavigator renavigator,
                                IWindowStateManager windowStateManager,
                                Func<Domain.Common.Models.enumOrderType,IOrderStore> orderStateManagerResolver ,
                                Func<Domain.Common.Models.enumOrderType,IOrder> CurrentOrderResolver,
                                INavigator navigator, 
                                IViewModelFactory viewModelFactory,
                                IAppStateManager appStateManager,
                                IMenuStore menuStateManager,
                                IDiscountService discountService, IResponseHandler responseHandler)
        {
            DeliveryOrderViewModel viewModel = new DeliveryOrderViewModel(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager,discountService, responseHandler);

            // Init is called here rather than in the constructor, so a view model built directly
            // with new skips it.
            viewModel.Init();

            return viewModel;
        }
        /// <summary>
        /// The customer name is not read from the store here, so CustomerName stays null until the
        /// first customer-info event.
        /// </summary>
        protected override void Init()
        {
            base.Init();
        }
        void OnCustomerInfoChanged()
        {
            // Null-conditional access turns a missing CustomerInfo into the single-space string "
            // ", and FirstName "Sam" with a null LastName gives "Sam ".
            CustomerName = ((IDeliveryOrderStore)orderStateManager).CustomerInfo?.FirstName  + " " + ((IDeliveryOrderStore)orderStateManager).CustomerInfo?.LastName;
        }
        ~DeliveryOrderViewModel()
        {
        }

        /// <summary>
        /// Unsubscribing before base.Dispose stops the store's event from keeping a reference to
        /// this instance and calling OnCustomerInfoChanged after disposal.
        /// </summary>
        public override void Dispose()
        {
             ((IDeliveryOrderStore)orderStateManager).CustomerInfoChangedEvent -= OnCustomerInfoChanged;
            base.Dispose();
        }
    }
}
