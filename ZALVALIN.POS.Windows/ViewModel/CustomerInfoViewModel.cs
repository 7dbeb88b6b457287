/*
 * SearchCustomer checks the typed phone, looks the customer up in this store by phone and then by
 * customer id, and falls back to the cloud, keyed by the station's store sync id, server UDID and
 * phone. Either path fills the customer, history, top orders and saved addresses; if both fail,
 * the form is reset but keeps the typed phone. The address, update and skip commands receive this
 * view model and work from its state. Clear runs at construction, so bindings start from an empty
 * customer and an empty delivery address.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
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
    /// The customer of a take-away or delivery order, found by phone (this store, else the cloud), with the delivery address
    /// </summary>
    public class CustomerInfoViewModel : BaseViewModel
    {
        private readonly IAuthenticator authenticator;
        private readonly ICustomerInfoService customerInfoService;
        private readonly IResponseHandler responseHandler;

        public bool IsDelivery { get; }
        private CustomerInfo _CustomerInfo;
        public CustomerInfo CustomerInfo { get => _CustomerInfo; set { _CustomerInfo = value; NotifyPropertyChanged(nameof(CustomerInfo)); } }
        private CustomerHistoricInfo _HistoricInfo;
        public CustomerHistoricInfo HistoricInfo { get => _HistoricInfo; set { _HistoricInfo = value; NotifyPropertyChanged(nameof(HistoricInfo)); } }
        private ObservableCollection<OrderDetails> _TopOrders;
        public ObservableCollection<OrderDetails> TopOrders { get => _TopOrders; set { _TopOrders = value; NotifyPropertyChanged(nameof(TopOrders)); } }
        private ObservableCollection<CustomerDeliveryAddress> _DeliveryAddresses;
        public ObservableCollection<CustomerDeliveryAddress> DeliveryAddresses { get => _DeliveryAddresses; set { _DeliveryAddresses = value; NotifyPropertyChanged(nameof(DeliveryAddresses)); } }
        private CustomerDeliveryAddress _SelectedAddress;
        public CustomerDeliveryAddress SelectedAddress { get => _SelectedAddress; set { _SelectedAddress = value; NotifyPropertyChanged(nameof(SelectedAddress)); } }
        private CustomerDeliveryAddress _DeliveryAddress;
        public CustomerDeliveryAddress DeliveryAddress { get => _DeliveryAddress; set { _DeliveryAddress = value; NotifyPropertyChanged(nameof(DeliveryAddress)); } }
        private bool _ShowAddressControls;
        public bool ShowAddressControls { get => _ShowAddressControls; set { _ShowAddressControls = value; NotifyPropertyChanged(nameof(ShowAddressControls)); } }

        public ICommand SearchCustomerCommand { get; }
        public ICommand DeliveryAddressNavCommand { get; }
        public ICommand CustomerInfoUpdateCommand { get; }
        public ICommand SkipCustomerInfoCommand { get; }
        public ICommand ExitCommand { get; }

        public CustomerInfoViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IViewModelFactory viewModelFactory, INavigator navigator, ICustomerInfoService customerInfoService,
            IAppStateManager appStateManager, IRenavigator menuRenavigator, IHelperService helperService, IOrderService orderService, IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.authenticator = authenticator;
            this.customerInfoService = customerInfoService;
            this.responseHandler = responseHandler;
            // Read once; a later change of order type does not update it.
            IsDelivery = appStateManager.OrderType == enumOrderType.Delivery;
            // The command parameter is ignored; the search uses the phone bound to CustomerInfo.
            SearchCustomerCommand = new RelayCommand(async parameter => await SearchCustomer());
            DeliveryAddressNavCommand = new DeliveryAddressNavCommand(this, windowStateManager, menuRenavigator);
            CustomerInfoUpdateCommand = new CustomerInfoUpdateCommand(this, orderStateManagerResolver, windowStateManager, appStateManager, menuRenavigator, messageStateManager);
            SkipCustomerInfoCommand = new SkipCustomerInfoCommand(this, authenticator, windowStateManager, menuRenavigator, messageStateManager, appStateManager, orderStateManagerResolver);
            // Exit uses the logout command with the order store resolved once, for the current
            // order type.
            ExitCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);
            // Ensures CustomerInfo and DeliveryAddress are non-null before any view binds their
            // fields.
            Clear();
        }

        public static CustomerInfoViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IViewModelFactory viewModelFactory, INavigator navigator, ICustomerInfoService customerInfoService,
            IAppStateManager appStateManager, IRenavigator menuRenavigator, IHelperService helperService, IOrderService orderService, IResponseHandler responseHandler)
        {
            return new CustomerInfoViewModel(authenticator, messageStateManager, pinRenavigator, windowStateManager, orderStateManagerResolver, viewModelFactory, navigator,
                customerInfoService, appStateManager, menuRenavigator, helperService, orderService, responseHandler);
        }

        /// <summary>
        /// The customer and delivery address become new empty objects rather than null, so input
        /// fields stay bound; the lookup results become null and the address controls are hidden.
        /// </summary>
        public void Clear()
        {
            CustomerInfo = new CustomerInfo();
            HistoricInfo = null;
            TopOrders = null;
            DeliveryAddresses = null;
            SelectedAddress = null;
            DeliveryAddress = new CustomerDeliveryAddress();
            ShowAddressControls = false;
        }

        private async Task SearchCustomer()
        {
            string phone = CustomerInfo?.Phone;
            // A null, blank or wrong-length phone shows the error and returns before the spinner
            // is shown, so no HideSpinner call is needed on this path.
            if (string.IsNullOrWhiteSpace(phone) || phone.Length != 10)
            {
                messageStateManager.ShowError("Invalid Phone number. Shall be of exact 10 digits");
                return;
            }
            windowStateManager.ShowSpinner();
            var response = await customerInfoService.GetBasicInfo(phone);
            // A local hit needs a successful status, data and a positive Id; an Id of 0 counts as
            // not found and goes to the cloud.
            if (response != null && response.status && response.data != null && response.data.Id > 0)
            {
                CustomerInfo = response.data;
                // Three more requests use the local customer Id; history may end up null, while
                // null top orders or addresses become empty lists.
                HistoricInfo = (await customerInfoService.GetHistoricInfo(response.data.Id))?.data;
                TopOrders = new ObservableCollection<OrderDetails>((await customerInfoService.GetTopOrders(response.data.Id))?.data ?? new List<OrderDetails>());
                DeliveryAddresses = new ObservableCollection<CustomerDeliveryAddress>((await customerInfoService.GetDeliveryAddress(response.data.Id))?.data ?? new List<CustomerDeliveryAddress>());
            }
            else
            {
                var station = authenticator.StationInfo;
                // The cloud lookups use the station's store sync id, server UDID and phone, since
                // there is no local customer Id.
                var responseCloud = await customerInfoService.GetBasicInfoCloud(station.StoreSyncId, station.ServerUDID, phone);
                if (responseCloud != null && responseCloud.status && responseCloud.data != null)
                {
                    CustomerInfo = responseCloud.data;
                    HistoricInfo = (await customerInfoService.GetHistoricInfoCloud(station.StoreSyncId, station.ServerUDID, phone))?.data;
                    TopOrders = new ObservableCollection<OrderDetails>((await customerInfoService.GetTopOrdersCloud(station.StoreSyncId, station.ServerUDID, phone))?.data ?? new List<OrderDetails>());
                    // Cloud addresses come from the basic-info response itself; no separate
                    // address request is made.
                    DeliveryAddresses = new ObservableCollection<CustomerDeliveryAddress>(responseCloud.data.listDeliveryAddress ?? new List<CustomerDeliveryAddress>());
                }
                else
                {
                    // Clear wipes any earlier customer's data, then the typed phone is put back so
                    // a new customer can be entered under it.
                    Clear();
                    CustomerInfo = new CustomerInfo { Phone = phone };
                    // The cloud response is reported when there is one, else the local response.
                    responseHandler.HandelErrorResponse(responseCloud ?? response);
                }
            }
            // Shown only for delivery with no saved address. Example: delivery with 0 addresses
            // gives true, delivery with 2 gives false, and a non-delivery order always gives
            // false.
            ShowAddressControls = IsDelivery && (DeliveryAddresses == null || DeliveryAddresses.Count == 0);
            windowStateManager.HideSpinner();
        }
    }
}
