/*
 * Selects payments with paymentMode 1 on Settled orders dated at or after storeOpenTime and
 * settled by the given staff member.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class TotalCashRecievableSpecification : BaseSpecifcation<OrderPayment>
    {
        /// <summary>
        /// The settling staff member is identified by both numeric id and sync id, and both must
        /// match.
        /// </summary>
        public TotalCashRecievableSpecification(int staffAccessId,string staffAccessSyncId, DateTime storeOpenTime) :
            base(x => x.Order.SettledBy == staffAccessId &&
            x.Order.SettledBySync == staffAccessSyncId &&
            x.paymentMode == 1 &&
            x.Order.OrderDate >= storeOpenTime &&
            x.Order.OrderStatus == (int)Common.Models.enumOrderStatus.Settled)
        {
        }
    }
}
