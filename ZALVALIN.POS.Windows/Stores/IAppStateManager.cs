/*
 * Declares the app-wide order type and a call to clear order state.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IAppStateManager
    {
        enumOrderType OrderType { get; set; }
        void ClearOrderState();
    }
}
