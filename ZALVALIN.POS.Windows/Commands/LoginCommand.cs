/*
 * Logs in with the user name and password typed into the login view model. Both fields must be
 * non-empty; otherwise one error message naming both requirements is queued and no request is
 * made. A successful authenticator response queues a success message and renavigates. A failed
 * response queues the server's message as an error. The spinner is shown only around the request.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class LoginCommand : BaseAsyncCommand
    {
        private readonly LoginViewModel loginViewModel;
        public LoginCommand(LoginViewModel loginViewModel, IAuthenticator authenticator, IWindowStateManager windowStateManager,  IRenavigator renavigator, 
                            IMessageStateManager messageStateManager) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.loginViewModel = loginViewModel;

        }
        public override bool CanExecute()
        {
            return true;
        }
        public override async Task ExecuteAsync()
        {
            if (!string.IsNullOrEmpty(loginViewModel.UserName) && !string.IsNullOrEmpty(loginViewModel.Password))
            {
                windowStateManager.ShowSpinner();
                var response = await authenticator.Login(loginViewModel.UserName, loginViewModel.Password);
                if (response.status)
                {
                    windowStateManager.HideSpinner();
                    // HasError is set before each enqueue, so it already reflects the outcome when
                    // the message is queued.
                    messageStateManager.HasError = false;
                    messageStateManager.MessageQueue.Enqueue("Login Successfully");
                    renavigator.Renavigate();
                }
                else
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue(response.message);
                }
                windowStateManager.HideSpinner();
            }
            else
            {
                messageStateManager.HasError = true;
                // The embedded \n puts each requirement on its own line of the message.
                messageStateManager.MessageQueue.Enqueue("User name is required \nPassword is required");
            }
        }
    }
}
