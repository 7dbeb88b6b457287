/*
 * Backs a gratuity entry screen. It resolves the order store for the current order type, shows the
 * store's temp order, and holds the entered Amount. The back command and the add command both get
 * the settle renavigator and the window manager, and the add command also gets this view model and
 * the store, which gives it access to Amount.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class GratuityViewModel : BaseViewModel
    {
        private readonly IOrderStore orderStateManager;

        private IOrder _order;
        public IOrder order
        {
            get { return _order; }
            set
            {
                _order = value;
                NotifyPropertyChanged("order");
            }
        }

        private decimal _Amount;
        /// <summary>
        /// Starts at 0 until a value is entered.
        /// </summary>
        public decimal Amount
        {
            get { return _Amount; }
            set
            {
                _Amount = value;
                NotifyPropertyChanged("Amount");
            }
        }

        public ICommand OrderBackCommand { get; }
        public ICommand GratuityAddCommand { get; }

        public GratuityViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IRenavigator settleRenavigator)
        {
            // The store is chosen by the order type in effect at construction and is not
            // re-resolved later.
            orderStateManager = orderStateManagerResolver.Invoke(appStateManager.OrderType);
            order = orderStateManager.TempOrder;

            OrderBackCommand = new OrderDetailsBackCommand(windowStateManager, settleRenavigator);
            GratuityAddCommand = new GratuityAddCommand(this, orderStateManager, settleRenavigator, windowStateManager);
        }
    }
}
