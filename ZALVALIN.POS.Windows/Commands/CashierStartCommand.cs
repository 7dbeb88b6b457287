/*
 * Starts a cashier's till. Once a cash drawer is chosen, it checks that the day shift is not over,
 * validates the round-off of the starting amount, and records the cashier in with the drawer's id,
 * sync id and amount. The returned flag is stored on the authenticator, and the view model then
 * switches to its amount controls. A drawer id of zero or less does nothing.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class CashierStartCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly CashierClockInViewModel viewModel;
        private readonly IHelperService helperService;
        public CashierStartCommand(CashierClockInViewModel viewModel, IClockInService clockInService,
            IWindowStateManager windowStateManager, IAuthenticator authenticator,
            IRenavigator renavigator, IMessageStateManager messageStateManager, IHelperService helperService) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.clockInService = clockInService;
            this.viewModel = viewModel;
            this.helperService = helperService;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            if (viewModel.CashDrawerId > 0)
            {
                // A true flag means the drawer cannot be started again in this shift, so an error
                // is queued instead of starting it.
                var isShiftOver = await clockInService.CheckIsDayShiftOver();
                if (!isShiftOver.data)
                {
                    if (helperService.IsCorrectRoundOff(Convert.ToDecimal(viewModel.Amount)))
                    {
                        var result = await clockInService.CashierIn(viewModel.CashDrawerId,viewModel.CashDrawerSyncId, Convert.ToDecimal(viewModel.Amount));
                        // A null result leaves IsCashierIn unchanged, but ShowAmountControls still
                        // runs. A false data value sets IsCashierIn to false.
                        if (result != null)
                        {
                            authenticator.IsCashierIn = result.data;
                        }
                        await viewModel.ShowAmountControls();
                    }
                    else
                    {
                        messageStateManager.HasError = true;
                        messageStateManager.MessageQueue.Enqueue("Start Value is not in correct Round Off");
                    }
                }
                else 
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Cash Drawer can't be started again in shift");
                }
            }
        }
    }

}
