/*
 * The constructor resolves one order store for the current order type and hands it to the item
 * approval and order void commands, while the close command gets the resolver and app state
 * instead. The pending request is carried on plain properties that callers and commands set and
 * read: item identifier, modification type, wasted quantity, waste flag and chosen reason.
 * InitializeAsync starts at construction and loads the void reasons; callers can await
 * Initialization. If that fetch fails, an error is shown and ItemVoidReasons stays null.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// A manager's passcode approves voiding or reducing an item (waste or not, with a void reason) or voiding the order
    /// </summary>
    public class ManagerApprovalViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IStoreService storeService;

        public Task Initialization { get; private set; }

        /// <summary>
        /// These six properties raise no change notification; they carry the pending request
        /// between commands rather than drive the view.
        /// </summary>
        public int identifier { get; set; }
        public ModificationType modificationType { get; set; }
        public int wastedQuantity { get; set; }
        public bool isWaste { get; set; }
        public int selectedReasonId { get; set; }
        public string selectedReasonSyncId { get; set; }
        private string _PassCode;
        /// <summary>
        /// The passcode typed for approval, announced on change like the comments.
        /// </summary>
        public string PassCode { get => _PassCode; set { _PassCode = value; NotifyPropertyChanged(nameof(PassCode)); } }
        private string _Comments;
        public string Comments { get => _Comments; set { _Comments = value; NotifyPropertyChanged(nameof(Comments)); } }
        private int _currentSlide;
        /// <summary>
        /// Raises change notification, so a view bound to it follows the value.
        /// </summary>
        public int currentSlide { get => _currentSlide; set { _currentSlide = value; NotifyPropertyChanged(nameof(currentSlide)); } }
        private ObservableCollection<ItemVoidReason> _ItemVoidReasons;
        public ObservableCollection<ItemVoidReason> ItemVoidReasons { get => _ItemVoidReasons; set { _ItemVoidReasons = value; NotifyPropertyChanged(nameof(ItemVoidReasons)); } }

        public ICommand ItemWasteCommand { get; }
        public ICommand ItemWasteReasonSelectCommand { get; }
        public ICommand ManagerApprovalBackCommand { get; }
        public ICommand DeleteOrderItemApprovalCommand { get; }
        public ICommand OrderVoidCommand { get; }
        public ICommand DeleteOrderItemCloseCommand { get; }

        public ManagerApprovalViewModel(IWindowStateManager windowStateManager, IAuthenticator authenticator, IMessageStateManager messageStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IStoreService storeService, IOrderService orderService,
            IRenavigator allOrdersRenavigator, ISyncDataService syncDataService, ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.storeService = storeService;
            // Resolved once; all commands given this store keep it even if the order type changes
            // later.
            var orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            ItemWasteCommand = new ItemWasteCommand(this, windowStateManager);
            ItemWasteReasonSelectCommand = new ItemWasteReasonSelectCommand(this);
            ManagerApprovalBackCommand = new ManagerApprovalBackCommand(this, windowStateManager);
            DeleteOrderItemApprovalCommand = new DeleteOrderItemApprovalCommand(this, windowStateManager, authenticator, messageStateManager, orderService, orderStateManager,
                allOrdersRenavigator, syncDataService, slipService, printerServiceResolver, responseHandler);
            OrderVoidCommand = new OrderVoidCommand(this, windowStateManager, authenticator, messageStateManager, orderStateManager, responseHandler);
            // Unlike the commands above, this one gets the resolver and app state rather than a
            // store already resolved.
            DeleteOrderItemCloseCommand = new DeleteOrderItemCloseCommand(this, windowStateManager, authenticator, messageStateManager, orderStateManagerResolver, orderService, appStateManager, responseHandler);
            Initialization = InitializeAsync();
        }

        public static ManagerApprovalViewModel CreateInstance(IWindowStateManager windowStateManager, IAuthenticator authenticator, IMessageStateManager messageStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IStoreService storeService, IOrderService orderService,
            IRenavigator allOrdersRenavigator, ISyncDataService syncDataService, ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IResponseHandler responseHandler)
        {
            return new ManagerApprovalViewModel(windowStateManager, authenticator, messageStateManager, orderStateManagerResolver, appStateManager, storeService, orderService,
                allOrdersRenavigator, syncDataService, slipService, printerServiceResolver, responseHandler);
        }

        private async Task InitializeAsync()
        {
            var response = await storeService.GetVoidReason();
            // Success needs a non-null response, a true status and non-null data.
            if (response != null && response.status && response.data != null)
            {
                ItemVoidReasons = new ObservableCollection<ItemVoidReason>(response.data);
            }
            else
            {
                // Uses the service's message when one is present, otherwise a fixed text.
                messageStateManager.ShowError(response?.message ?? "Unable to fetch void reasons");
            }
        }
    }
}
