/*
 * Drives clock-in and the cashier shift: lets the user pick a cash drawer, loads the shift's
 * opening amount, sales and expected money, and works out how far the counted cash differs from
 * the expected cash. The constructor starts InitializeAsync, which loads the drawers first and
 * then, if a cashier is already in, the shift details, so the saved drawer id can be matched
 * against the loaded list. The cashier start and end commands receive this view model and share
 * its state. The authenticator's clock-state event keeps IsClockedIn and IsCashierIn current until
 * Dispose unsubscribes.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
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
    public class CashierClockInViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IAuthenticator authenticator;
        private readonly IClockInService clockInService;

        public Task Initialization { get; private set; }
        /// <summary>
        /// Read live from the authenticator, not stored, so views only refresh when PropertyChanged
        /// is raised for them.
        /// </summary>
        public bool IsClockedIn => authenticator.IsClockedIn;
        public bool IsCashierIn => authenticator.IsCashierIn;

        private ObservableCollection<CashDrawer> _CashDrawers;
        public ObservableCollection<CashDrawer> CashDrawers { get => _CashDrawers; set { _CashDrawers = value; NotifyPropertyChanged(nameof(CashDrawers)); } }
        private CashDrawer _SelectedCashDrawer;
        public CashDrawer SelectedCashDrawer { get => _SelectedCashDrawer; set { _SelectedCashDrawer = value; NotifyPropertyChanged(nameof(SelectedCashDrawer)); } }
        /// <summary>
        /// 0 when no drawer is selected; the sync id is null in that case.
        /// </summary>
        public int CashDrawerId => SelectedCashDrawer?.Id ?? 0;
        public string CashDrawerSyncId => SelectedCashDrawer?.SyncId;
        private decimal _Amount;
        public decimal Amount { get => _Amount; set { _Amount = value; NotifyPropertyChanged(nameof(Amount)); } }
        private decimal _CashInHand;
        /// <summary>
        /// Each change recomputes the short or over amount at once.
        /// </summary>
        public decimal CashInHand { get => _CashInHand; set { _CashInHand = value; NotifyPropertyChanged(nameof(CashInHand)); CalculateCashShort(); } }
        public decimal CashShortAmount { get; private set; }
        /// <summary>
        /// Hidden when the counted cash equals the expected cash exactly.
        /// </summary>
        public bool ShowCashShortFeature => CashShortAmount != 0.00m;
        /// <summary>
        /// A negative difference means less cash than expected; zero or positive reads as over,
        /// though zero hides the feature.
        /// </summary>
        public string CashShortLabel => CashShortAmount < 0 ? "Cash Short" : "Cash Over";
        public string CashShortReasonLabel => CashShortAmount < 0 ? "Short Reason" : "Over Reason";
        private string _CashShortReason;
        public string CashShortReason { get => _CashShortReason; set { _CashShortReason = value; NotifyPropertyChanged(nameof(CashShortReason)); } }
        private ObservableCollection<SalesStat> _Sales;
        public ObservableCollection<SalesStat> Sales { get => _Sales; set { _Sales = value; NotifyPropertyChanged(nameof(Sales)); } }
        private ObservableCollection<SalesStat> _ExpectedMoney;
        public ObservableCollection<SalesStat> ExpectedMoney { get => _ExpectedMoney; set { _ExpectedMoney = value; NotifyPropertyChanged(nameof(ExpectedMoney)); } }

        public ICommand ClockInCommand { get; }
        public ICommand ClockOutCommand { get; }
        public ICommand CashierStartCommand { get; }
        public ICommand CashierEndCommand { get; }
        public ICommand LogoutCommand { get; }
        public ICommand ContinueCommand { get; }

        public CashierClockInViewModel(IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, IClockInService clockInService, IMenuHttpService menuService, ISlipHttpService slipService,
            ISyncDataService syncDataService, IHelperService helperService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IViewModelFactory viewModelFactory, INavigator navigator, Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager, IOrderService orderService, IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.authenticator = authenticator;
            this.clockInService = clockInService;
            // The authenticator keeps a reference to this handler until Dispose removes it.
            authenticator.ClockStateChanged += OnClockStateChanged;
            ClockInCommand = new ClockInCommand(clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, responseHandler);
            ClockOutCommand = new ClockOutCommand(clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, responseHandler);
            CashierStartCommand = new CashierStartCommand(this, clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, helperService);
            CashierEndCommand = new CashierEndCommand(this, clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, helperService, slipService, printerServiceResolver);
            // The order store is resolved once, for the order type current at construction; a
            // later change of order type does not reach this command.
            LogoutCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);
            // Replaces the navigator's current view model with a new all-orders child view model.
            ContinueCommand = new RelayCommandAlt(() => navigator.CurrentViewModel = viewModelFactory.CreateChildViewModel(ViewType.AllOrdersView));
            // Runs without being awaited here; callers can await Initialization to know when the
            // drawers and shift data are loaded.
            Initialization = InitializeAsync();
        }

        public static CashierClockInViewModel CreateInstance(IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, IClockInService clockInService, IMenuHttpService menuService, ISlipHttpService slipService,
            ISyncDataService syncDataService, IHelperService helperService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IViewModelFactory viewModelFactory, INavigator navigator, Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager, IOrderService orderService, IResponseHandler responseHandler)
        {
            // Passes every argument unchanged to the constructor.
            return new CashierClockInViewModel(windowStateManager, authenticator, pinRenavigator, messageStateManager, clockInService, menuService, slipService,
                syncDataService, helperService, printerServiceResolver, viewModelFactory, navigator, orderStateManagerResolver, appStateManager, orderService, responseHandler);
        }

        private async Task InitializeAsync()
        {
            // A null response or null data leaves an empty list, so CashDrawers is never null
            // after this line.
            CashDrawers = new ObservableCollection<CashDrawer>((await clockInService.GetCashDrawers())?.data ?? new List<CashDrawer>());
            // Shift details are only fetched when a cashier is already in; otherwise the amount,
            // sales and expected money stay unset.
            if (authenticator.IsCashierIn)
            {
                await ShowAmountControls();
            }
        }

        public async Task ShowAmountControls()
        {
            var cashierIn = (await clockInService.GetStaffCashierInDetails())?.data;
            if (cashierIn != null)
            {
                Amount = cashierIn.Amount;
                // Needs CashDrawers loaded first; with no list or no matching id the selection
                // becomes null.
                SelectedCashDrawer = CashDrawers?.FirstOrDefault(x => x.Id == cashierIn.cashDrawerId);
            }
            Sales = new ObservableCollection<SalesStat>((await clockInService.GetSales())?.data ?? new List<SalesStat>());
            ExpectedMoney = new ObservableCollection<SalesStat>((await clockInService.GetExpectedMoney())?.data ?? new List<SalesStat>());
            // IsCashierIn is computed, so it is announced explicitly after the data arrives.
            NotifyPropertyChanged(nameof(IsCashierIn));
            // Recomputed because ExpectedMoney has just been replaced and may change the expected
            // cash.
            CalculateCashShort();
        }

        private void CalculateCashShort()
        {
            // Counted cash minus the sum of expected entries paid in cash; with no expected list
            // the expected figure is 0. Example: 480 in hand against cash entries of 300 and 200
            // gives -20, a "Cash Short".
            CashShortAmount = CashInHand - (ExpectedMoney?.Where(x => x.PaymentModeId == (int)PaymentMode.Cash).Sum(x => x.Amount) ?? 0.00m);
            // CashShortAmount has a private setter with no notification, so it and the three
            // properties derived from it are announced here.
            NotifyPropertyChanged(nameof(CashShortAmount));
            NotifyPropertyChanged(nameof(ShowCashShortFeature));
            NotifyPropertyChanged(nameof(CashShortLabel));
            NotifyPropertyChanged(nameof(CashShortReasonLabel));
        }

        private void OnClockStateChanged()
        {
            NotifyPropertyChanged(nameof(IsClockedIn));
            NotifyPropertyChanged(nameof(IsCashierIn));
        }

        public override void Dispose()
        {
            // Unsubscribing stops the authenticator from calling into this view model after it is
            // discarded.
            authenticator.ClockStateChanged -= OnClockStateChanged;
            base.Dispose();
        }
    }
}
