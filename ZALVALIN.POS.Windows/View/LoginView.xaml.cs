/*
 * Code-behind for the login view. It copies the password box text into the login view model on
 * every change.
 */
using ZALVALIN.POS.Windows.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is LoginViewModel viewModel)
            {
                // PasswordBox.Password is not a bindable dependency property, so it is pushed by
                // hand. Any other data context is ignored.
                viewModel.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
