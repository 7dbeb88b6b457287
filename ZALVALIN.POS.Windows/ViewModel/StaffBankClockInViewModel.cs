/*
 * Drives the staff bank clock-in screen: clocking in and out, starting and ending a staff bank,
 * checking cash in hand against expected cash, printing the shift end slip, logging out, and
 * continuing to all orders. The authenticator's ClockStateChanged event refreshes IsClockedIn and
 * loads the staff bank figures once a staff bank is in, so Dispose must run to detach that
 * handler. ShowAmountControls fetches the opening amount plus the sales, expected money and
 * round-off stats, then marks the staff bank as started. CashInHand and the cash rows of
 * ExpectedMoney feed CalculateCashShort, whose sign picks the labels.
 */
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
    public class StaffBankClockInViewModel : BaseViewModel, IAsyncInitialization
    {
        private readonly IAuthenticator authenticator;
        private readonly IClockInService clockInService;

        public Task Initialization { get; private set; }
        /// <summary>
        /// Reads straight from the authenticator with no field, so the screen refreshes it only
        /// when OnClockStateChanged raises the change.
        /// </summary>
        public bool IsClockedIn => authenticator.IsClockedIn;

        private bool _isStaffBankStart;
        public bool isStaffBankStart { get => _isStaffBankStart; set { _isStaffBankStart = value; NotifyPropertyChanged(nameof(isStaffBankStart)); } }
        private decimal _Amount;
        public decimal Amount { get => _Amount; set { _Amount = value; NotifyPropertyChanged(nameof(Amount)); } }
        /// <summary>
        /// Starts as the Own value of AmountBy, cast to int, until a staff bank record supplies
        /// providedBy.
        /// </summary>
        private int _AmountProvidedBy = (int)AmountBy.Own;
        public int AmountProvidedBy { get => _AmountProvidedBy; set { _AmountProvidedBy = value; NotifyPropertyChanged(nameof(AmountProvidedBy)); } }
        private string _providedByTitle;
        public string providedByTitle { get => _providedByTitle; set { _providedByTitle = value; NotifyPropertyChanged(nameof(providedByTitle)); } }
        private decimal _CashInHand;
        /// <summary>
        /// Each set recalculates the short or over amount, so entering the counted cash updates the
        /// amount and both labels at once.
        /// </summary>
        public decimal CashInHand { get => _CashInHand; set { _CashInHand = value; NotifyPropertyChanged(nameof(CashInHand)); CalculateCashShort(); } }
        /// <summary>
        /// Negative means cash short; zero or positive shows as cash over. Example: CashInHand 95
        /// against expected cash 100 gives -5 and "Cash Short"; 100 against 100 gives 0 and "Cash
        /// Over".
        /// </summary>
        public decimal CashShortAmount { get; private set; }
        public string CashShortLabel => CashShortAmount < 0 ? "Cash Short" : "Cash Over";
        public string CashShortReasonLabel => CashShortAmount < 0 ? "Short Reason" : "Over Reason";
        private string _CashShortReason;
        public string CashShortReason { get => _CashShortReason; set { _CashShortReason = value; NotifyPropertyChanged(nameof(CashShortReason)); } }
        private bool _EnablePrintButton;
        public bool EnablePrintButton { get => _EnablePrintButton; set { _EnablePrintButton = value; NotifyPropertyChanged(nameof(EnablePrintButton)); } }
        private ObservableCollection<SalesStat> _Sales;
        public ObservableCollection<SalesStat> Sales { get => _Sales; set { _Sales = value; NotifyPropertyChanged(nameof(Sales)); } }
        private ObservableCollection<SalesStat> _ExpectedMoney;
        public ObservableCollection<SalesStat> ExpectedMoney { get => _ExpectedMoney; set { _ExpectedMoney = value; NotifyPropertyChanged(nameof(ExpectedMoney)); } }
        private ObservableCollection<RoundOffStat> _RoundOff;
        public ObservableCollection<RoundOffStat> RoundOff { get => _RoundOff; set { _RoundOff = value; NotifyPropertyChanged(nameof(RoundOff)); } }

        public ICommand ClockInCommand { get; }
        public ICommand ClockOutCommand { get; }
        public ICommand StartAmountProvidedByCommand { get; }
        public ICommand StaffBankStartCommand { get; }
        public ICommand StaffBankEndCommand { get; }
        public ICommand PrintStaffBankShiftEndSlipCommand { get; }
        public ICommand LogoutCommand { get; }
        public ICommand ContinueCommand { get; }

        public StaffBankClockInViewModel(IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, IClockInService clockInService, IMenuHttpService menuService, ISlipHttpService slipService,
            ISyncDataService syncDataService, IHelperService helperService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IViewModelFactory viewModelFactory, INavigator navigator, Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager, IOrderService orderService, IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.authenticator = authenticator;
            this.clockInService = clockInService;
            // Subscribed here and removed in Dispose. Until then, the authenticator's event keeps
            // a reference to this view model and calls it on every clock change.
            authenticator.ClockStateChanged += OnClockStateChanged;
            ClockInCommand = new ClockInCommand(clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, responseHandler);
            ClockOutCommand = new ClockOutCommand(clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, responseHandler);
            StartAmountProvidedByCommand = new StartAmountProvidedByCommand(this);
            StaffBankStartCommand = new StaffBankStartCommand(this, clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, helperService);
            StaffBankEndCommand = new StaffBankEndCommand(this, clockInService, windowStateManager, authenticator, pinRenavigator, messageStateManager, helperService);
            PrintStaffBankShiftEndSlipCommand = new PrintStaffBankShiftEndSlipCommand(this, slipService, windowStateManager, authenticator, pinRenavigator, messageStateManager, printerServiceResolver);
            // The order store handed to LogoutCommand is resolved once, for the order type current
            // at construction.
            LogoutCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);
            // Replaces the navigator's current view model with a fresh all orders view model from
            // the factory.
            ContinueCommand = new RelayCommandAlt(() => navigator.CurrentViewModel = viewModelFactory.CreateChildViewModel(ViewType.AllOrdersView));
            // Figures load only when a staff bank is already in. Otherwise Initialization is a
            // completed task, and OnClockStateChanged may start the load later.
            Initialization = authenticator.IsStaffBankIn ? ShowAmountControls() : Task.CompletedTask;
        }

        public static StaffBankClockInViewModel CreateInstance(IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, IClockInService clockInService, IMenuHttpService menuService, ISlipHttpService slipService,
            ISyncDataService syncDataService, IHelperService helperService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IViewModelFactory viewModelFactory, INavigator navigator, Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager, IOrderService orderService, IResponseHandler responseHandler)
        {
            return new StaffBankClockInViewModel(windowStateManager, authenticator, pinRenavigator, messageStateManager, clockInService, menuService, slipService,
                syncDataService, helperService, printerServiceResolver, viewModelFactory, navigator, orderStateManagerResolver, appStateManager, orderService, responseHandler);
        }

        public async Task ShowAmountControls()
        {
            // A missing response or missing data leaves Amount, AmountProvidedBy and
            // providedByTitle as they were; the stats below are still fetched.
            var staffBank = (await clockInService.GetStaffBankInDetails())?.data;
            if (staffBank != null)
            {
                Amount = staffBank.Amount;
                AmountProvidedBy = staffBank.providedBy;
                providedByTitle = clockInService.GetPovidedByText(staffBank.providedBy);
            }
            // The three stat calls run one after another. A null response or null data becomes an
            // empty collection, so the bound lists are not null once this method completes.
            Sales = new ObservableCollection<SalesStat>((await clockInService.GetSales())?.data ?? new List<SalesStat>());
            ExpectedMoney = new ObservableCollection<SalesStat>((await clockInService.GetExpectedMoney())?.data ?? new List<SalesStat>());
            RoundOff = new ObservableCollection<RoundOffStat>((await clockInService.GetRoundOffStat())?.data ?? new List<RoundOffStat>());
            // Once true, OnClockStateChanged no longer starts another load.
            isStaffBankStart = true;
            EnablePrintButton = true;
            // Needed because ExpectedMoney has just been replaced and its setter does not
            // recalculate.
            CalculateCashShort();
        }

        private void CalculateCashShort()
        {
            // Only expected money rows with the Cash payment mode id count. With no ExpectedMoney
            // yet, expected cash is 0, so the whole CashInHand shows as over.
            CashShortAmount = CashInHand - (ExpectedMoney?.Where(x => x.PaymentModeId == (int)PaymentMode.Cash).Sum(x => x.Amount) ?? 0.00m);
            // CashShortAmount has a private setter that does not notify, and both labels derive
            // from it, so all three are announced here.
            NotifyPropertyChanged(nameof(CashShortAmount));
            NotifyPropertyChanged(nameof(CashShortLabel));
            NotifyPropertyChanged(nameof(CashShortReasonLabel));
        }

        private void OnClockStateChanged()
        {
            NotifyPropertyChanged(nameof(IsClockedIn));
            // Loads the figures when a staff bank is in but not yet shown, and replaces
            // Initialization with the new load's task.
            if (authenticator.IsStaffBankIn && !isStaffBankStart)
            {
                Initialization = ShowAmountControls();
            }
        }

        public override void Dispose()
        {
            // Detaches the handler before the base class cleanup runs.
            authenticator.ClockStateChanged -= OnClockStateChanged;
            base.Dispose();
        }
    }
}
