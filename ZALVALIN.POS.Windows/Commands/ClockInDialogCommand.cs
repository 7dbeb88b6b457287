/*
 * Performs a single renavigation through the injected renavigator. The destination is whatever
 * that renavigator targets, and the parameter is ignored.
 */
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClockInDialogCommand : BaseCommand
    {
        private readonly IRenavigator renavigator;

        public ClockInDialogCommand(IRenavigator renavigator)
        {
            this.renavigator = renavigator;
        }

        public override void Execute(object parameter)
        {
            renavigator.Renavigate();
        }
    }
}
