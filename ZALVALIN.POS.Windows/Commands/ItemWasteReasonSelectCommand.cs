/*
 * Marks one item void reason as selected in the manager approval view model. The int parameter is
 * matched against each reason's Id. A match gets IsSelected, and its Id and SyncId are copied into
 * the view model; every other reason is cleared. The collection is then replaced by a new one
 * holding the same objects.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ItemWasteReasonSelectCommand : BaseCommand
    {
        private readonly ManagerApprovalViewModel viewModel;
        public ItemWasteReasonSelectCommand(ManagerApprovalViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            // A non-int parameter leaves the reasons and the stored selection unchanged.
            if (parameter is int)
            {
                var reasons = new ObservableCollection<ItemVoidReason>();
                foreach (var r in viewModel.ItemVoidReasons)
                {
                    r.IsSelected = false;
                    if (r.Id == (int)parameter)
                    {
                        r.IsSelected = true;
                        viewModel.selectedReasonId = r.Id;
                        viewModel.selectedReasonSyncId = r.SyncId;
                    }
                    reasons.Add(r);
                }
                viewModel.ItemVoidReasons = reasons;
            }
        }
    }
}
