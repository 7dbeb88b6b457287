/*
 * Exposes work started in a constructor so callers can await it.
 */
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}
