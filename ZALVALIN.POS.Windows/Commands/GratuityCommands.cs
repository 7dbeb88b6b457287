/*
 * Three commands for the gratuity on the current order. One writes the rate entered in the
 * gratuity view model onto the order and works out the gratuity amount. One removes a gratuity
 * that has a positive amount and refreshes the settle view. One opens the settle view's rate-type
 * dialog. The add and delete commands both work on the IOrderStore given to them and only act when
 * that store has an order.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class GratuityAddCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly GratuityViewModel viewModel = null;
        public GratuityAddCommand(GratuityViewModel viewModel, IOrderStore orderStateManager, IRenavigator renavigator, IWindowStateManager windowStateManager) : base(windowStateManager, renavigator)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
        }
        /// <summary>
        /// Runs only when the order and its Gratuity both exist. Otherwise nothing changes and no
        /// navigation happens.
        /// </summary>
        public override void Execute(object parameter)
        {
            if (orderStateManager.Order != null)
            {
                if (orderStateManager.Order.Gratuity != null)
                {
                    orderStateManager.Order.Gratuity.Rate = viewModel.Amount;
                    // RateType 1 treats the entered value as a percentage of the order amount. For
                    // example, an order Amount of 50.00 with 18 entered gives a Gratuity.Amount of
                    // 9.00. RateType 2 uses the entered value as the amount itself.
                    if (orderStateManager.Order.Gratuity.RateType == 1)
                    {
                        orderStateManager.Order.Gratuity.Amount = orderStateManager.Order.Amount * viewModel.Amount / 100;
                    }
                    else if (orderStateManager.Order.Gratuity.RateType == 2)
                    {
                        orderStateManager.Order.Gratuity.Amount = viewModel.Amount;
                    }
                    // Any other RateType still stores Rate and still navigates, but leaves Amount
                    // as it was.
                    renavigator.Renavigate();
                }
            }
        }
    }

    public class GratuityDeleteCommand : BaseAsyncCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly SettleViewModel viewModel = null;
        private readonly IMessageStateManager messageStateManager = null;
        public GratuityDeleteCommand(SettleViewModel viewModel, IOrderStore orderStateManager, IMessageStateManager messageStateManager)
        {
            this.orderStateManager = orderStateManager;
            this.viewModel = viewModel;
            this.messageStateManager = messageStateManager;
        }

        public override bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// Only a gratuity with an amount above zero is removed. A missing or zero gratuity leaves
        /// the order alone and shows no message.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            if (orderStateManager.Order != null)
            {
                if (orderStateManager.Order.Gratuity != null && orderStateManager.Order.Gratuity.Amount > decimal.Zero)
                {
                    orderStateManager.Order.Gratuity = null;
                    // The settle view model is reinitialised after the gratuity is cleared, so it
                    // rebuilds from the order without the gratuity before the confirmation is
                    // queued.
                    await viewModel.InitializeAsync();
                    messageStateManager.MessageQueue.Enqueue("Gratuity is removed");
                }
            }
        }
    }

    public class GratuityNavCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        private readonly SettleViewModel viewModel = null;
        public GratuityNavCommand(SettleViewModel viewModel, IOrderStore orderStateManager, IRenavigator renavigator) : base(null, renavigator)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
        }
        /// <summary>
        /// The parameter and order store are not used. Execution only asks the settle view model to
        /// show its rate-type dialog.
        /// </summary>
        public override void Execute(object parameter)
        {
            viewModel.ShowRateTypeDialog();
        }
    }
}
