/*
 * Shows the table-editing view as a data dialog, but only when the order store holds an order.
 * Otherwise the command does nothing. The dialog's view model comes from the view model factory
 * and is kept on the navigator while the dialog is open.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands
{
    /// <summary>
    /// Opens the tables dialog to move the dine-in order to another table
    /// </summary>
    public class TableEditCommand : BaseCommand
    {
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;
        private readonly DineInOrderViewModel viewModel;
        private readonly IOrderStore orderStateManager;

        public TableEditCommand(DineInOrderViewModel viewModel, IOrderStore orderStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IWindowStateManager windowStateManager)
            : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
        }

        public override void Execute(object parameter)
        {
            if (orderStateManager.Order != null)
            {
                // Set before the dialog opens so that a click outside can dismiss it.
                windowStateManager.CloseOnClickAwayDataDialog = true;
                // The view model is stored on the navigator first, so the navigator and the view's
                // DataContext refer to the same instance.
                navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.TablesEditView);
                // Other commands pass the same "dialogData" identifier to HideDialog to close a
                // data dialog.
                windowStateManager.ShowDialog(new TablesEditView { DataContext = navigator.DialogViewModel }, "dialogData");
            }
        }
    }
}
