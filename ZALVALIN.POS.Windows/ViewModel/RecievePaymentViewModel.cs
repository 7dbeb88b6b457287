/*
 * Prepares one payment towards the current order. It reads the order's payment mode and balance
 * once, at construction, and exposes them to the view. Amount starts at the full balance and
 * raises change notifications, so it can be edited from the view or by CurrencySelectCommand. The
 * currency and receive-payment commands get this view model itself plus the resolved order store,
 * and the back command gets the settle renavigator.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// Takes a payment of the chosen mode towards the order balance
    /// </summary>
    public class RecievePaymentViewModel : BaseViewModel
    {
        public PaymentMode PaymentMode { get; set; }
        public bool isRoundedOff { get; set; }
        /// <summary>
        /// Balance and BalanceRound are fixed at construction; a payment recorded afterwards does
        /// not change them on this instance.
        /// </summary>
        public decimal Balance { get; }
        public decimal BalanceRound { get; }
        private decimal _Amount;
        public decimal Amount { get => _Amount; set { _Amount = value; NotifyPropertyChanged(nameof(Amount)); } }

        public ICommand CurrencySelectCommand { get; }
        public ICommand RecievePaymentCommand { get; }
        public ICommand BackCommand { get; }

        public RecievePaymentViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator,
            IRenavigator settleRenavigator, IHelperService helperService, IMessageStateManager messageStateManager)
        {
            this.messageStateManager = messageStateManager;
            // The store is resolved for the app's current order type and kept only by the
            // commands, not in a field.
            var orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            // Falls back to Cash when there is no order or its currentPaymentMode is null.
            PaymentMode = orderStateManager.Order?.currentPaymentMode ?? PaymentMode.Cash;
            Balance = orderStateManager.GetBalance();
            // BalanceRound is the helper service's rounding of Balance. Amount starts at the
            // unrounded Balance.
            BalanceRound = helperService.RoundOff(Balance);
            Amount = Balance;
            CurrencySelectCommand = new CurrencySelectCommand(this, orderStateManager);
            RecievePaymentCommand = new RecievePaymentCommand(this, orderStateManager, settleRenavigator, helperService, messageStateManager);
            BackCommand = new OrderDetailsBackCommand(windowStateManager, settleRenavigator);
        }

        public static RecievePaymentViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator orderDetailsRenavigator,
            IRenavigator settleRenavigator, IHelperService helperService, IMessageStateManager messageStateManager)
        {
            return new RecievePaymentViewModel(orderStateManagerResolver, appStateManager, orderDetailsRenavigator, settleRenavigator, helperService, messageStateManager);
        }
    }
}
