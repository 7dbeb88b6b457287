/*
 * Opens the order-type picker. It creates the child view model through the factory, stores it on
 * the navigator as the dialog view model, and shows an OrderTypeView bound to it on the
 * dialogOrderType host. The window state manager is set to close the data dialog on click-away and
 * to record that a data dialog is showing.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ChangeOrderTypeCommand : BaseCommand
    {
        private readonly INavigator navigator;
		private readonly IViewModelFactory viewModelFactory;
		public ChangeOrderTypeCommand(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator renavigator, IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.navigator = navigator;
			this.viewModelFactory = viewModelFactory;
		}

        public override void Execute(object parameter)
        {
            windowStateManager.CloseOnClickAwayDataDialog = true;

            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.OrderType);

            var dialog = new OrderTypeView()
            {
                DataContext = navigator.DialogViewModel
            };
            // The task returned by DialogHost.Show is not awaited, so showDataDialog is set while
            // the dialog is still open.
            var result = DialogHost.Show(dialog, "dialogOrderType");
            windowStateManager.showDataDialog = true;

        }
    }
}
