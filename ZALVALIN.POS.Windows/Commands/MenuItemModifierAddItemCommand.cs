/*
 * Forwards execution to the modifier view model's AddItem and ignores the command parameter. The
 * command has no logic of its own beyond this call.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemModifierAddItemCommand : BaseCommand
    {
        private readonly MenuItemModifierViewModel viewModel;
        public MenuItemModifierAddItemCommand(MenuItemModifierViewModel viewModel, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            viewModel.AddItem();
        }
    }
}
