/*
 * Finds cashier cash-in log entries dated today or earlier that have no out time yet, either for
 * all staff or for one staff access.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class CashierInSpecification : BaseSpecifcation<StaffCashInLog>
    {
        public CashierInSpecification() : base(x => x.InDate <= DateTime.Today && x.OutTime == null)
        {
        }
        /// <summary>
        /// Both the access id and the access sync id must match.
        /// </summary>
        public CashierInSpecification(int staffAccessId, string staffAccessSyncId) : base(x => x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId
            && x.InDate <= DateTime.Today && x.OutTime == null)
        {
        }
    }
}
