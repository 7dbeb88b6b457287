/*
 * Backs an order-level discount picker with the same shape as the item picker. It resolves the
 * order store for the current order type, shows its temp order, and keeps separate percent and
 * amount discount lists. The apply and clear commands work on the whole order, and the clear
 * command gets only the store and the window manager, not this view model. Construction ends with
 * InitView, which marks the list entry that matches the discount on the store's Order.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DiscountViewModel : BaseViewModel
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

        private ObservableCollection<Discount> _discountPercent;
        private ObservableCollection<Discount> _discountAmount;
        public ObservableCollection<Discount> discountPercent
        {
            get { return _discountPercent; }
            set
            {
                _discountPercent = value;
                NotifyPropertyChanged("discountPercent");
            }
        }
        public ObservableCollection<Discount> discountAmount
        {
            get { return _discountAmount; }
            set
            {
                _discountAmount = value;
                NotifyPropertyChanged("discountAmount");
            }
        }

        public ICommand DiscountSelectCommand { get; }

        public ICommand ApplyDiscountCommand { get; }
        public ICommand ClearDiscountCommand { get; }

        public DiscountViewModel(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            orderStateManager = orderStateManagerResolver.Invoke(appStateManager.OrderType);
            order = orderStateManager.TempOrder;

            DiscountSelectCommand = new DiscountSelectCommand(this, orderStateManager);
            ApplyDiscountCommand = new ApplyOrderDiscountCommand(this, orderStateManager, windowStateManager, messageStateManager);
            ClearDiscountCommand = new ClearOrderDiscountCommand(orderStateManager, windowStateManager);

            // When this runs, discountPercent and discountAmount have not yet been assigned, so
            // the null checks in SetSelectedDiscount leave both lists unmarked.
            InitView();
        }

        public static DiscountViewModel CreateInstance(Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager, IWindowStateManager windowStateManager, IMessageStateManager messageStateManager)
        {
            var discountViewModel = new DiscountViewModel(orderStateManagerResolver, appStateManager, windowStateManager, messageStateManager);

            return discountViewModel;
        }

        /// <summary>
        /// Public so that marking can be run again after the discount lists have been filled.
        /// </summary>
        public void InitView()
        {
            SetSelectedDiscount();
        }

        private void SetSelectedDiscount()
        {
            // Reads the discount applied to the whole order; with no order or no discount, the
            // flags keep their current values.
            if (orderStateManager.Order != null && orderStateManager.Order.discount != null)
            {
                // RateTypeId 1 selects within the percent list and 2 within the amount list; other
                // values mark nothing. For example, an order discount with Id 3 and RateTypeId 2
                // leaves only the amount entry with Id 3 selected.
                if (orderStateManager.Order.discount.RateTypeId == 1 && this.discountPercent != null && this.discountPercent.Count > 0)
                {
                    this.discountPercent.ToList().ForEach(x =>
                    {
                        x.IsSelected = false;

                        // Order.discount is read again for each entry instead of being captured
                        // once before the loop.
                        if (x.Id == orderStateManager.Order.discount.Id)
                        {
                            x.IsSelected = true;
                        }
                    });
                }

                if (orderStateManager.Order.discount.RateTypeId == 2 && this.discountAmount != null && this.discountAmount.Count > 0)
                {
                    this.discountAmount.ToList().ForEach(x =>
                    {
                        x.IsSelected = false;

                        if (x.Id == orderStateManager.Order.discount.Id)
                        {
                            x.IsSelected = true;
                        }
                    });
                }
            }
        }
    }
}
