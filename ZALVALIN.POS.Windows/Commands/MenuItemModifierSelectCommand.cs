/*
 * Selects one modifier choice on the modifier view model. The parameter must be a boxed int above
 * zero. Null, non-int values and ids of zero or less are ignored, so SelectChoice only ever
 * receives positive ids.
 */
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class MenuItemModifierSelectCommand : BaseCommand
    {
        private readonly MenuItemModifierViewModel viewModel;
        public MenuItemModifierSelectCommand(MenuItemModifierViewModel viewModel, IWindowStateManager windowStateManager) : base(windowStateManager)
        {
            this.viewModel = viewModel;
        }

        public override void Execute(object parameter)
        {
            if (parameter is int)
            {
                var itemChoiceId = (int)parameter;
                if(itemChoiceId > 0)
                {
                    viewModel.SelectChoice(itemChoiceId);
                }
            }
        }
    }
}
