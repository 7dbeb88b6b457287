/*
 * Holds the user name and password typed on the login screen, each raising change notification,
 * and a login command that receives this view model with the authenticator, window and message
 * state managers and the setup renavigator.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// No validation here; the login command receives this view model for the typed values.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        private string _UserName;
        public string UserName { get => _UserName; set { _UserName = value; NotifyPropertyChanged(nameof(UserName)); } }

        private string _Password;
        public string Password { get => _Password; set { _Password = value; NotifyPropertyChanged(nameof(Password)); } }

        public ICommand LoginCommand { get; }

        public LoginViewModel(IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator setupRenavigator, IMessageStateManager messageStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            LoginCommand = new LoginCommand(this, authenticator, windowStateManager, setupRenavigator, messageStateManager);
        }
    }
}
