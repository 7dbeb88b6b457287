/*
 * Sets a view model's displayType from a DisplayType command parameter. Parameters of any other
 * type are ignored.
 */
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DisplayTypeSelectCommand : BaseCommand
    {
        private readonly BaseViewModel viewModel;
        public DisplayTypeSelectCommand(BaseViewModel viewModel)
        {
            this.viewModel = viewModel;
        }
        public override void Execute(object parameter)
        {
            if (parameter is DisplayType)
            {
                DisplayType displayType = (DisplayType)parameter;
                viewModel.displayType = displayType;
            }
        }
    }
}
