/*
 * Navigates back by calling the injected renavigator once. The screen it reaches depends on the
 * renavigator supplied, and the command parameter is ignored.
 */
using ZALVALIN.POS.Windows.Navigators;

namespace ZALVALIN.POS.Windows.Commands
{
    public class BackToAllOrdersCommand : BaseCommand
    {
        private readonly IRenavigator renavigator;
        public BackToAllOrdersCommand(IRenavigator renavigator)
        {
            this.renavigator = renavigator;
        }

        public override void Execute(object parameter)
        {
            renavigator.Renavigate();
        }
    }
}
