/*
 * Closes a staff bank at shift end and clocks the staff member out. The "dialogData" dialog is
 * hidden if open. A reason is required whenever the cash short or over amount is not zero. Cash in
 * hand must pass the round-off check. StaffBankOut is then called, and if it reports true,
 * ClockOut. Navigation happens only when clock-out succeeds.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;

namespace ZALVALIN.POS.Windows.Commands
{
    public class StaffBankEndCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly StaffBankClockInViewModel viewModel;
        private readonly IHelperService helperService;

        public StaffBankEndCommand(StaffBankClockInViewModel viewModel,
            IClockInService clockInService,
            IWindowStateManager windowStateManager,
            IAuthenticator authenticator,
            IRenavigator renavigator,
            IMessageStateManager messageStateManager,
            IHelperService helperService) : base(authenticator, renavigator, messageStateManager, windowStateManager)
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

            // A zero amount passes with or without a reason; a non-zero amount such as -2.50 with
            // a blank reason fails, and the error names CashShortReasonLabel.
            if (viewModel.CashShortAmount == 0.00M || (viewModel.CashShortAmount != 0.00M && !string.IsNullOrWhiteSpace(viewModel.CashShortReason)))
            {
                // CashInHand is converted with Convert.ToDecimal before the round-off check, and
                // the same converted value is sent to StaffBankOut.
                if (helperService.IsCorrectRoundOff(Convert.ToDecimal(viewModel.CashInHand)))
                {
                    var response = await clockInService.StaffBankOut(Convert.ToDecimal(viewModel.CashInHand), viewModel.CashShortAmount, viewModel.CashShortReason);
                    // A null response, or data of false, ends here with no message and no
                    // clock-out.
                    if (response != null)
                    {
                        bool isStaffBankEnd = response.data;
                        if (isStaffBankEnd)
                        {
                            var res = await authenticator.ClockOut();
                            if (res != null && res.status)
                            {
                                renavigator.Renavigate();
                            }
                            else
                            {
                                // Uses the server's message when there is one, otherwise a generic
                                // text.
                                messageStateManager.ShowError(res?.message ?? "Clock out failed");
                            }
                        }
                    }
                }
                else
                {
                    messageStateManager.ShowError("Cash In Hand is not in correct Round Off format");
                }
            }
            else
            {
                messageStateManager.ShowError("Please enter Cash " + viewModel.CashShortReasonLabel);
            }
        }
    }
}
