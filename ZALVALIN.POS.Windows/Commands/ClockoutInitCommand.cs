/*
 * Sends a staff member to the clock-out screen that fits their role. Staff-bank users go through
 * the base renavigator and cashiers through the cashier renavigator. Staff-bank is checked first,
 * so someone with both flags reaches the staff-bank screen. The data-dialog flag is cleared before
 * either branch runs.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClockoutInitCommand : BaseCommand
    {
        private readonly IRenavigator cashierClockInRenavigator;
        private readonly INavigator navigator;
        public ClockoutInitCommand(IAuthenticator authenticator,  IWindowStateManager windowStateManager, IRenavigator staffBankClockInRenavigator, IRenavigator cashierClockInRenavigator, IMessageStateManager messageStateManager, INavigator navigator) :
            base(authenticator, staffBankClockInRenavigator, messageStateManager, windowStateManager)
        {
            this.navigator = navigator;
            this.cashierClockInRenavigator = cashierClockInRenavigator;
        }

        public override void Execute(object parameter)
        {
            windowStateManager.showDataDialog = false;
            // Both role flags are read with .Value, so the current staff member's flags must have
            // values. IsCashier is read only when CanUseStaffBank is false.
            if (authenticator.CurrentStaff.CanUseStaffBank.Value)
            {
                // If the matching clock-in screen is already current, the command returns without
                // touching auto-logout or navigation, so invoking it again has no effect.
                if(navigator.CurrentViewModel is StaffBankClockInViewModel)
                {
                    return;
                }
                // Auto-logout is unscheduled and any pending auto-logout is cancelled before
                // renavigating.
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
                renavigator.Renavigate();
            }
            else if (authenticator.CurrentStaff.IsCashier.Value)
            {
                if (navigator.CurrentViewModel is CashierClockInViewModel)
                {
                    return;
                }
                windowStateManager.UnScheduleShowAutoLogout();
                windowStateManager.CancelAutoLogout();
                cashierClockInRenavigator.Renavigate();
            }
        }
    }
}
