/*
 * Toggles the selection of rows in the not-synced orders list. The int parameter is matched
 * against each order's id.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderNotSyncSelectCommand : BaseCommand
    {
        private readonly OrderNotSyncViewModel viewModel;

        public OrderNotSyncSelectCommand(OrderNotSyncViewModel viewModel, IWindowStateManager windowStateManager, IRenavigator renavigator) : base(windowStateManager, renavigator)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            if (viewModel is not null)
            {
                // Any parameter that is not an int is ignored.
                if (parameter is int)
                {
                    var intId = (int)parameter;
                    // Every order with a matching id is toggled, so a repeated id flips each
                    // matching row.
                    foreach (var item in viewModel.Orders)
                    {
                        if (item.id == intId)
                        {
                            item.IsSelected = !item.IsSelected;
                        }
                    }
                }
            }
        }
    }
}
