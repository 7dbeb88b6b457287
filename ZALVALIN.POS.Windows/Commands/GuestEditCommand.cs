/*
 * Opens the guest editing dialog for the current dine-in order. Execute does nothing unless the
 * order store holds an order with an id above zero. It then creates a GuestViewModel through the
 * factory, gives it the guest list from the order store and wraps it in a GuestView. The view
 * model is recorded as the navigator's dialog view model, and the view is shown on the
 * "dialogData" dialog host.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;
using ZALVALIN.POS.Windows.View;

namespace ZALVALIN.POS.Windows.Commands
{
    public class GuestEditCommand : BaseCommand
    {
        private readonly INavigator navigator;
        private readonly IViewModelFactory viewModelFactory;
        private readonly DineInOrderViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;

        public GuestEditCommand(
            DineInOrderViewModel viewModel,
            IOrderStore orderStateManager,
            INavigator navigator,
            IViewModelFactory viewModelFactory,
            IWindowStateManager windowStateManager
        ) : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
            this.navigator = navigator;
            this.viewModelFactory = viewModelFactory;
        }
        public override void Execute(object parameter)
        {
            if(orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                // A click outside the dialog will close it.
                windowStateManager.CloseOnClickAwayDataDialog = true;
                var vm = (GuestViewModel)viewModelFactory.CreateChildViewModel(ViewType.GuestsView);
                // The injected order store must also implement IDineInOrderStore; any other
                // implementation makes this cast throw InvalidCastException.
                vm.Guests = ((IDineInOrderStore)orderStateManager).Guests;
                var fsv = new GuestView
                {
                    DataContext = vm
                };
                navigator.DialogViewModel = vm;
                // The show step is skipped when the dialog host already has a dialog open, so a
                // repeated click does not try to open a second dialog on the same host.
                if(!DialogHost.IsDialogOpen("dialogData"))
                {
                    var x = DialogHost.Show(fsv, "dialogData");
                }
            }    
        }

    }
}
