/*
 * Applies the discount chosen in the order-discount dialog to the whole order through the order
 * store. The discount is selected the same way as in the item dialog: percentage list first, then
 * amount list. The store is asked first whether an order discount may be applied. Only then is the
 * discount applied and the dialog closed; otherwise the dialog stays open and an error is queued.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Linq;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ApplyOrderDiscountCommand : BaseCommand
    {
        private readonly DiscountViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;
        public ApplyOrderDiscountCommand(DiscountViewModel viewModel, IOrderStore orderStateManager
                                        , IWindowStateManager windowStateManager, 
                                        IMessageStateManager messageStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
            // The base constructor here takes only the window state manager, so the inherited
            // message manager field is set directly.
            this.messageStateManager = messageStateManager;
        }

        public override void Execute(object parameter)
        {
            Discount discount = GetSelectedDiscount();
            // When no discount is selected, nothing happens and the dialog stays open, unlike the
            // item-discount command, which always closes its dialog.
            if (discount != null)
            {
                if (orderStateManager.CanApplyOrderDiscount(false))
                {
                    orderStateManager.ApplyOrderDiscount(discount.Id,discount.SyncId, discount.RateTypeId, discount.Rate);
                    windowStateManager.HideDialog("dialogData");
                }
                else
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Order discount can't be applied because all items are already discounted or non discountable or void");
                }
            }
        }

        /// <summary>
        /// Picks the first selected percentage discount and falls back to the first selected amount
        /// discount. Returns null when neither list has a selection.
        /// </summary>
        private Discount GetSelectedDiscount()
        {
            Discount query=null;
            if (viewModel != null)
            {
                if (viewModel.discountPercent != null && viewModel.discountPercent.Count > 0)
                {
                    query =  viewModel.discountPercent.Where(x => x.IsSelected).FirstOrDefault();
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
