/*
 * Signs a staff member in by passcode on the current station, then routes them to the menu or to a
 * clock-in screen. ExecuteAsync shows the spinner, waits half a second and sends the passcode with
 * the station id and sync id. The passcode is cleared whatever the outcome. After a successful
 * login, the staff level and the CanUseStaffBank and IsCashier flags decide the route. Before
 * going to the menu, two counts are started that set the window state's OrderNotPrint and
 * OrderNotSync flags.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class LoginStaffCommand : BaseAsyncCommand
    {
        private readonly StaffLoginViewModel viewModel;
        /// <summary>
        /// This navigator is used when a staff-bank user is not both clocked in and staff-bank in.
        /// </summary>
        private readonly IRenavigator staffBankClockInRenavigator;
        /// <summary>
        /// This navigator is used in the level branch and the cashier branch when the required
        /// clock-in or cashier-in state is missing.
        /// </summary>
        private readonly IRenavigator cashierClockInRenavigator;
        private readonly ISlipHttpService slipService;
        private readonly ISyncDataService syncDataService;
        private readonly IResponseHandler responseHandler;

        public LoginStaffCommand(StaffLoginViewModel viewModel, IAuthenticator authenticator, IRenavigator renavigator, IRenavigator staffBankClockInRenavigator, 
                                IRenavigator cashierClockInRenavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager,
                                ISlipHttpService slipService, ISyncDataService syncDataService, IResponseHandler responseHandler
                                ):
                                base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.staffBankClockInRenavigator = staffBankClockInRenavigator;
            this.cashierClockInRenavigator = cashierClockInRenavigator;
            this.slipService = slipService;
            this.syncDataService = syncDataService;
            this.responseHandler = responseHandler;
        }

        /// <summary>
        /// Every successful route in ExecuteAsync goes through this one call to the base
        /// renavigator.
        /// </summary>
        private void NavigateToMenuScreen()
        {
            renavigator.Renavigate();
        }

        /// <summary>
        /// Sets OrderNotPrint to true when the slip service reports more than zero unprinted orders
        /// for the current staff's LevelId. With no current staff, the flag is left as it was.
        /// </summary>
        private async Task LoadOrderNotPrint()
        {
            if(authenticator.CurrentStaff != null)
            {
                    windowStateManager.OrderNotPrint = await slipService.GetOrderNotPrintCount(authenticator.CurrentStaff.LevelId) > 0;
            }

        }
        /// <summary>
        /// Sets OrderNotSync to true when the sync service reports more than zero unsynced orders
        /// for the current staff's LevelId. With no current staff, the flag is left as it was.
        /// </summary>
        private async Task LoadOrderNotSync()
        {
            if (authenticator.CurrentStaff != null)
            {
                    windowStateManager.OrderNotSync = await syncDataService.GetOrderNotSyncCount(authenticator.CurrentStaff.LevelId) > 0;
            }
        }

        public override bool CanExecute()
        {
            return true;
        }
        public override async Task ExecuteAsync()
        {
            if (!string.IsNullOrEmpty(viewModel.PassCode))
            {
                windowStateManager.ShowSpinner();
                await Task.Delay(500);
                var response = await authenticator.LoginStaff(viewModel.PassCode, authenticator.StationInfo.id, authenticator.StationInfo.syncId);
                // The passcode is cleared before the result is checked, so both a failed and a
                // successful attempt leave the passcode empty.
                viewModel.PassCode = string.Empty;
                if (response != null && response.status)
                {
                    AuthenticateStaffResponseViewModel staff = response.data;
                    responseHandler.HandelSuccessResponse(response);

                    // Example: staff whose LevelId is at or below store_lead and whose
                    // IsClockInRequired is false go straight to the menu even when not clocked in.
                    // If IsClockInRequired is true or null, they need IsClockedIn; otherwise they
                    // go to the cashier clock-in screen.
                    if (staff.LevelId <= (int)enumStaffLevel.store_lead)
                    {
                        if (staff.IsClockInRequired != null && staff.IsClockInRequired.Value.Equals(false))
                        {
                            LoadOrderNotPrint();
                            LoadOrderNotSync();
                            NavigateToMenuScreen();
                        }
                        else if (authenticator.IsClockedIn)
                        {
                            LoadOrderNotPrint();
                            LoadOrderNotSync();
                            NavigateToMenuScreen();
                        }
                        else
                        {
                            cashierClockInRenavigator.Renavigate();
                        }
                    }
                    else if (staff.CanUseStaffBank.Value.Equals(true) && staff.IsCashier.Value.Equals(false))
                    {
                        // Staff-bank users who are not cashiers must be both clocked in and
                        // staff-bank in; missing either one sends them to the staff bank clock-in
                        // screen.
                        if (authenticator.IsClockedIn && authenticator.IsStaffBankIn)
                        {
                            LoadOrderNotPrint();
                            LoadOrderNotSync();
                            NavigateToMenuScreen();
                        }
                        else
                        {
                            staffBankClockInRenavigator.Renavigate();
                        }
                    }
                    else if (staff.CanUseStaffBank.Value.Equals(false) && staff.IsCashier.Value.Equals(true))
                    {
                        // Cashiers without staff bank access need both clock-in and cashier-in.
                        // Staff whose two flags are both true or both false match neither branch
                        // and get no navigation.
                        if (authenticator.IsClockedIn && authenticator.IsCashierIn)
                        {
                            LoadOrderNotPrint();
                            LoadOrderNotSync();
                            NavigateToMenuScreen();
                        }
                        else
                        {
                            cashierClockInRenavigator.Renavigate();
                        }
                    }
                }
                else if (response != null && !response.status)
                {
                    responseHandler.HandelErrorResponse(response);
                }
            }
            else
            {
                // An empty passcode queues an error without showing the spinner or calling the
                // authenticator.
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter passcode");

            }
        }
    }
}
