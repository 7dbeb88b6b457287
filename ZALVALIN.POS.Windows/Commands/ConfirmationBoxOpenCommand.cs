/*
 * Shows a confirmation box on the dialogData host, using the title, subtitle and OK command fixed
 * at construction. Each execution creates a fresh view model through the factory, stores it on the
 * navigator, copies those settings onto it and binds a new ConfirmationBoxView to it. Auto-logout
 * is unscheduled and cancelled before the box is built.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ConfirmationBoxOpenCommand : BaseCommand
    {
        private readonly IViewModelFactory viewModelFactory;
        private readonly INavigator navigator;
        private readonly ICommand OkCommand;
        private readonly string Title;
        private readonly string SubTitle;
        public ConfirmationBoxOpenCommand(BaseViewModel viewModel, IWindowStateManager windowStateManager, IViewModelFactory viewModelFactory, INavigator navigator,string Title, string SubTitle, ICommand OkCommand) : base(windowStateManager)
        {
            this.viewModelFactory = viewModelFactory;
            this.navigator = navigator;
            this.OkCommand = OkCommand;
            this.Title=Title;
            this.SubTitle=SubTitle;
        }

        /// <summary>
        /// The method is async void. The awaited Show finishes only when the dialog closes, and its
        /// result is not used.
        /// </summary>
        public override async void Execute(object parameter)
        {
            windowStateManager.UnScheduleShowAutoLogout();
            windowStateManager.CancelAutoLogout();
            navigator.DialogViewModel = viewModelFactory.CreateChildViewModel(ViewType.ConfirmationBoxView);

            if (navigator.DialogViewModel != null)
            {
                // A non-null command parameter becomes the OK command's parameter; a null one
                // leaves the factory-set value in place.
                if (parameter != null)
                {
                    (navigator.DialogViewModel as ConfirmationBoxViewModel).OKCommandParameter = parameter;
                }
                (navigator.DialogViewModel as ConfirmationBoxViewModel).OKCommand = OkCommand;
                (navigator.DialogViewModel as ConfirmationBoxViewModel).Title = Title;
                (navigator.DialogViewModel as ConfirmationBoxViewModel).SubTitle = SubTitle;

                var dialog = new ConfirmationBoxView()
                {
                    DataContext = navigator.DialogViewModel
                };

                // If a dialog is already open on dialogData, nothing is shown, even though the
                // navigator's DialogViewModel has already been replaced.
                if (!DialogHost.IsDialogOpen("dialogData"))
                {
                    var result = await DialogHost.Show(dialog, "dialogData");
                }
            }
        }
    }
}
