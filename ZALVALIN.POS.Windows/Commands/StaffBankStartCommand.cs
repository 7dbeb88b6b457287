/*
 * Starts a staff bank with an opening amount, only while the view model's isStaffBankStart is
 * false. It checks in turn that the store is open, that the day shift is not over and that the
 * amount passes the round-off check. Each failed check stops with a message. It then calls
 * StaffBankIn and stores the result as the authenticator's IsStaffBankIn.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class StaffBankStartCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly StaffBankClockInViewModel viewModel;
        private readonly IHelperService helperService;

        public StaffBankStartCommand(StaffBankClockInViewModel viewModel,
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
            if (viewModel.isStaffBankStart == false)
            {
                var isStoreOpen = await clockInService.CheckIsStoreOpen();
                if (isStoreOpen != null && isStoreOpen.data)
                {
                    var isShiftOver = await clockInService.CheckIsDayShiftOver();
                    // Once the day shift is over, the staff bank cannot be started again.
                    if (!isShiftOver.data)
                    {
                        if (helperService.IsCorrectRoundOff(Convert.ToDecimal(viewModel.Amount)))
                        {
                            var response = await clockInService.StaffBankIn(viewModel.AmountProvidedBy, Convert.ToDecimal(viewModel.Amount));
                            // A null response leaves IsStaffBankIn unchanged and shows nothing.
                            if (response != null)
                            {
                                authenticator.IsStaffBankIn = response.data;
                                // providedByTitle is later copied into the shift-end slip's
                                // providedBy by PrintStaffBankShiftEndSlipCommand.
                                viewModel.providedByTitle = clockInService.GetPovidedByText(viewModel.AmountProvidedBy);
                            }
                        }
                        else
                        {
                            messageStateManager.ShowError("Start Value is not in correct Round Off");
                        }
                    }
                    else
                    {
                        messageStateManager.ShowError("Staff Bank can't be started again in shift");
                    }
                }
                else if (isStoreOpen != null)
                {
                    messageStateManager.ShowError(isStoreOpen.message);
                }
            }
        }
    }
}
