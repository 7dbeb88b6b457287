/*
 * Saves the selected store's id on the current user and renavigates, or shows an error when no
 * store is selected.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class SetupStoreCommand : BaseCommand
    {
        private readonly SetupStoreViewModel viewModel;

        public SetupStoreCommand(SetupStoreViewModel viewModel,
            IRenavigator renavigator,
            IAuthenticator authenticator,
            IMessageStateManager messageStateManager,
            IWindowStateManager windowStateManager) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            // With no store selected SingleOrDefault gives null, which overwrites StoreSyncId and
            // leads to the error; more than one selected store makes it throw.
            authenticator.CurrentUser.StoreSyncId = viewModel.Stores.Where(x => x.IsSelected).SingleOrDefault()?.StoreId;
            if (!string.IsNullOrWhiteSpace(authenticator.CurrentUser.StoreSyncId))
            {
                renavigator.Renavigate();
                // Any earlier error flag is cleared after navigating.
                messageStateManager.HasError = false;
            }
            else
            {
                messageStateManager.ShowError("Please select a store");
            }
        }
    }
}
