using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class CashierEndCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly CashierClockInViewModel viewModel;
        private readonly IHelperService helperService;
        public CashierEndCommand(CashierClockInViewModel viewModel, IClockInService clockInService,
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
            if (DialogHost.IsDialogOpen("dialogData"))
            {
                windowStateManager.HideDialog("dialogData");
            }
            if (!viewModel.ShowCashShortFeature
                || viewModel.CashShortAmount == 0.00m
                || !string.IsNullOrWhiteSpace(viewModel.CashShortReason))
            {
                if (helperService.IsCorrectRoundOff(Convert.ToDecimal(viewModel.CashInHand)))
                {
                    var cashierOut = await clockInService.CashierOut(Convert.ToDecimal(viewModel.CashInHand),viewModel.CashShortAmount,viewModel.CashShortReason);
                    if (cashierOut != null)
                    {
                        var isCashierOut = cashierOut.data;
                        if (isCashierOut)
                        {
                            var clockOut = await authenticator.ClockOut();
                            if(clockOut!=null && clockOut.status)
                            {
                                renavigator.Renavigate();
                            }
                            else
                            {
                                messageStateManager.HasError = true;
                                messageStateManager.MessageQueue.Enqueue(clockOut.message);
                            }
                        }
                    }
                }
                else
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Cash In Hand is not in correct Round Off format");
                }
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Cash "+viewModel.CashShortReasonLabel);
            }
        }
    }
}
