/*
 * Wraps one command built from the given renavigator; there is no other state.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class ClockInDialogViewModel : BaseViewModel
    {
        public ICommand ClockInDialogCommand { get; }

        public ClockInDialogViewModel(IRenavigator clockInRenavigator)
        {
            ClockInDialogCommand = new ClockInDialogCommand(clockInRenavigator);
        }
    }
}
