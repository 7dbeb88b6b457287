/*
 * Lets the user continue past device selection only when a user is signed in and that user's POS
 * module id is positive. Otherwise it shows an error and stays on the current screen.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;

namespace ZALVALIN.POS.Windows.Commands
{
    /// <summary>
    /// Goes on with the device (POS module) chosen by DeviceSetupSelectCommand
    /// </summary>
    public class DeviceSetupCommand : BaseCommand
    {
        public DeviceSetupCommand(IAuthenticator authenticator, IRenavigator renavigator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager)
            : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
        }

        public override void Execute(object parameter)
        {
            // A null user, or a PosModuleId of 0 or less, counts as no device chosen.
            if (authenticator.CurrentUser != null && authenticator.CurrentUser.PosModuleId > 0)
            {
                windowStateManager.HideSpinner();
                // Clears an earlier "Please select a device" error before leaving the screen.
                messageStateManager.HasError = false;
                renavigator.Renavigate();
            }
            else
            {
                messageStateManager.ShowError("Please select a device");
            }
        }
    }
}
