/*
 * Cancels printing for the orders selected in the not-printed list. The selected ids are sent to
 * the slip service in a single call, and a success message is then queued. Every row is reset and
 * hidden after that. The window's not-printed flag is then refreshed from the server count before
 * the spinner is hidden and the navigator moves on.
 */
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderPrintCancelCommand : BaseAsyncCommand
    {
        private readonly OrderNotPrintViewModel viewModel;
        private ISlipHttpService slipService;

        public OrderPrintCancelCommand(OrderNotPrintViewModel viewModel, IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator renavigator, ISlipHttpService slipService) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.slipService = slipService;
        }

        /// <summary>
        /// Sets the window's not-printed flag to true when the count for the current staff member's
        /// level is above zero; it is left unchanged when no staff member is signed in.
        /// </summary>
        private async Task LoadOrderNotPrint()
        {
            if (authenticator.CurrentStaff is not null)
            {
                windowStateManager.OrderNotPrint = await slipService.GetOrderNotPrintCount(authenticator.CurrentStaff.LevelId) > 0;
            }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public async override Task ExecuteAsync()
        {
            // Runs only when at least one order is selected; otherwise nothing changes and no
            // spinner is shown.
            if (viewModel is not null && viewModel.Orders is not null && viewModel.Orders.Where(x => x.IsSelected).Count() > 0)
            {
                windowStateManager.ShowSpinner();
                viewModel.Orders.ToList().ForEach(x =>
                {
                    if (x.IsSelected)
                    {
                        // Marks the selected rows as busy while the cancel request runs.
                        x.IsSyincing = true;
                    }
                });

                // Collects the selected ids, for example rows 5 and 9 give [5, 9], so a single
                // request covers all of them.
                var listOrderId = viewModel.Orders.Where(x => x.IsSelected).Select(x => x.id).ToArray();

                await slipService.CancelPrint(listOrderId);

                // The success message is queued once CancelPrint completes, without reading any
                // result from it.
                messageStateManager.HasError = false;
                messageStateManager.MessageQueue.Enqueue("Print Cancelled Successfully");

                // All rows are reset and hidden, not only the selected ones.
                viewModel.Orders.ToList().ForEach(x =>
                {
                    x.IsSelected = false;
                    x.IsSyincing = false;
                    x.Show = false;
                });

                // The flag is refreshed after the cancel so the count reflects the orders just
                // removed.
                await LoadOrderNotPrint();
                windowStateManager.HideSpinner();
                renavigator.Renavigate();


            }
        }
    }
}
