/*
 * Marks one discount as selected in the open discount dialog. The dialog can be either the
 * order-level DiscountViewModel or the item-level DiscountItemViewModel. The discount id passed as
 * the parameter is matched against both the percentage and the amount lists, and each list is
 * rebuilt as a new ObservableCollection.
 */
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DiscountSelectCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly BaseViewModel viewModel = null;
        public DiscountSelectCommand(BaseViewModel viewModel, IOrderStore orderStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.viewModel = viewModel;
        }
        public override void Execute(object parameter)
        {
            // The parameter must be a boxed int discount id. Any other parameter, or a view model
            // of another type, leaves the dialog unchanged.
            if (viewModel != null && parameter != null && parameter is int)
            {
                int paraId = (int)parameter;
                if (viewModel is DiscountViewModel)
                {
                    DiscountViewModel model = (DiscountViewModel)viewModel;
                    // Both lists are processed with the same id, so picking an entry in one list
                    // also clears every selection in the other. For example, choosing percentage
                    // discount 7 sets that entry to selected and every amount entry to not
                    // selected.
                    model.discountPercent = new ObservableCollection<Discount>(SetSelectedDiscount(model.discountPercent.ToList(), paraId));
                    model.discountAmount = new ObservableCollection<Discount>(SetSelectedDiscount(model.discountAmount.ToList(), paraId));
                }
                else if (viewModel is DiscountItemViewModel)
                {
                    DiscountItemViewModel model = (DiscountItemViewModel)viewModel;
                    model.discountPercent = new ObservableCollection<Discount>(SetSelectedDiscount(model.discountPercent.ToList(), paraId));
                    model.discountAmount = new ObservableCollection<Discount>(SetSelectedDiscount(model.discountAmount.ToList(), paraId));
                }
            }
        }
        /// <summary>
        /// Sets IsSelected to true only where Id equals discountId and to false everywhere else. A
        /// null or empty list is returned as it came in.
        /// </summary>
        private List<Discount> SetSelectedDiscount(List<Discount> listDiscount, int discountId)
        {
            if (listDiscount != null && listDiscount.Count > 0)
            {
                listDiscount.ToList().ForEach(x =>
                {
                    x.IsSelected = false;
                    if (x.Id == discountId)
                    {
                        x.IsSelected = true;
                    }
                });
            }
            return listDiscount;
        }
    }
}
