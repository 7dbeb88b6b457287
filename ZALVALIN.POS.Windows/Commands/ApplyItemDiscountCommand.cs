/*
 * Applies the discount chosen in the item-discount dialog to the one order item named by the view
 * model's itemIdentifier, then closes the dialog. The discount is taken from the percentage list
 * first and from the fixed-amount list second. After applying it, the order store is asked whether
 * the order and all its items are now discounted. If so, an error asking the user to clear the
 * order discount is queued.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Linq;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ApplyItemDiscountCommand : BaseCommand
    {
        private readonly DiscountItemViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;
        public ApplyItemDiscountCommand(DiscountItemViewModel viewModel, IOrderStore orderStateManager, IWindowStateManager windowStateManager,
            IMessageStateManager messageStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
            // The base constructor used here takes only the window state manager, so the inherited
            // message manager field is assigned directly.
            this.messageStateManager = messageStateManager;
        }

        public override void Execute(object parameter)
        {
            Discount discount = GetSelectedDiscount();
            if (discount != null)
            {
                orderStateManager.ApplyItemDiscount(discount.Id,discount.SyncId, discount.RateTypeId, discount.Rate, viewModel.itemIdentifier);
                if(orderStateManager.IsOrderAndAllItemsDiscounted())
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("All Item are discounted Please Clear Order Discount");
                }
            }
            // The dialog is hidden whether or not a discount was selected, so confirming with
            // nothing picked just closes it.
            windowStateManager.HideDialog("dialogData");
        }

        /// <summary>
        /// Returns the first selected percentage discount. If the percentage list is null, empty or
        /// has nothing selected, it returns the first selected amount discount instead, or null if
        /// there is none. Example: no percentage ticked and one amount entry ticked gives that
        /// amount entry.
        /// </summary>
        private Discount GetSelectedDiscount()
        {
            Discount query=null;
            if (viewModel != null)
            {
                if (viewModel.discountPercent != null && viewModel.discountPercent.Count > 0)
                {
                    query = viewModel.discountPercent.Where(x => x.IsSelected).FirstOrDefault();
                }
                if (query == null)
                {
                    query = viewModel.discountAmount.Where(x => x.IsSelected).FirstOrDefault();
                }
            }
            return query;
        }
    }
}
