/*
 * Moves the modifier dialog forward, but only when the current group's required choices pass
 * validation. It advances the group index unless the index is already on the last group, refreshes
 * the title and shows Prev, jumps to a group passed as a positive int, and then lets the view
 * model refresh the Prev and Next buttons.
 */
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class NextModifierCommand : BaseCommand
    {
        private readonly MenuItemModifierViewModel viewModel;

        public NextModifierCommand(MenuItemModifierViewModel viewModel)
        {
            this.viewModel = viewModel;
        }
        public override void Execute(object parameter)
        {
            if (viewModel.ValidateRequiredChoiceSelected())
            {
                // The index never goes past Count - 1. For example, with 3 groups an index of 2 is
                // left as it is and the title is not refreshed.
                if(viewModel.currentModifierGroupIndex < viewModel.MenuItemModifiers.Count - 1)
                {
                    viewModel.currentModifierGroupIndex++;
                    viewModel.Title = viewModel.SetTitle();
                    viewModel.ShowPrevButton = true;
                }
                if(parameter is int)
                {
                    int group = (int)parameter;
                    // A group of 0 or less is ignored. A positive group is applied after any
                    // increment above.
                    if(group > 0)
                    {
                        viewModel.SetCurrentModifierGroup(group);
                    }
                }
                viewModel.ShowHidePrevNxtButtons();
            }
        }
    }
}
