/*
 * Runs the locked orders view model's InitializeAsync each time it executes. The view model does
 * all of the loading, and this command holds only the view model reference.
 */
using System.Windows.Controls;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;

namespace ZALVALIN.POS.Windows.Commands
{
    public class LockedOrdersSearchCommand : BaseAsyncCommand
    {
        private readonly LockedOrdersViewModel viewModel;
        public LockedOrdersSearchCommand(LockedOrdersViewModel viewModel)
        {
            this.viewModel = viewModel;
        }
        /// <summary>
        /// Unlike GroupSelectCommand and LogoutCommand, this override does not check runningTasks.
        /// </summary>
        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            await viewModel.InitializeAsync();
        }

    }
}
