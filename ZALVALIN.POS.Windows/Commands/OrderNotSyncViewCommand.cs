/*
 * Opens the not-synced orders screen after stopping auto-logout, so the timer does not fire while
 * that screen is in use.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderNotSyncViewCommand : BaseCommand
    {
        public OrderNotSyncViewCommand(IWindowStateManager windowStateManager, IMessageStateManager messageStateManager,IAuthenticator authenticator,IRenavigator renavigator) : base(authenticator,renavigator,messageStateManager, windowStateManager)
        {
        }

        public override void Execute(object parameter)
        {
            windowStateManager.UnScheduleShowAutoLogout();
            windowStateManager.CancelAutoLogout();
            // The parameter is not used.
            renavigator.Renavigate();
        }
    }
}
