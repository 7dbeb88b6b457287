/*
 * Forwards execution to the modifier view model's ClearChoices and ignores the command parameter.
 * The command keeps no state besides the view model reference.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemModifierClearCommand : BaseCommand
    {
        private readonly MenuItemModifierViewModel viewModel;
        public MenuItemModifierClearCommand(MenuItemModifierViewModel viewModel, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            viewModel.ClearChoices();
        }
    }
}
