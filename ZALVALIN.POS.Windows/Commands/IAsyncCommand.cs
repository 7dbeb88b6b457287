/*
 * Extends ICommand with a parameterless async execute and a parameterless availability check.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.Commands
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
        bool CanExecute();
    }
}
