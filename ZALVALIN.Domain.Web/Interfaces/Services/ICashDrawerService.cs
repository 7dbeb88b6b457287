/*
 * Declares cash drawer operations for a store. They list drawers and updates as Desktop CashDrawer
 * entities, find or check a staff member's drawer by staff access id, insert a drawer, and finish
 * or reset a sync.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ICashDrawerService
    {
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.CashDrawer>> GetCashDrawers(int storeId);
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.CashDrawer>> GetUpdates(int storeId);

        Task<StoreCashDrawer> GetStaffCashDrawer(int storeId, int staffAccessId);
        Task<int> IsStaffCashDrawerExists(int storeId, int staffAccessId);

        Task Insert(int storeId, string name, int staffAccessId, int userId);

        /// <summary>
        /// Takes the StoreStaffAccess by ref, so an implementation may replace the caller's
        /// variable, not just change the object.
        /// </summary>
        void Add(ref StoreStaffAccess staffAccess, int userId);

        ValueTask FinalizeSync();
        Task<RequestResponse> ResetSync();
    }
}
