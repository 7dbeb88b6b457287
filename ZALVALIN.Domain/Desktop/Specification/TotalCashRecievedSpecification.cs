/*
 * Selects payments with paymentMode 1 on Settled orders taken by one staff member, with no date
 * bound.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class TotalCashRecievedSpecification : BaseSpecifcation<OrderPayment>
    {
        /// <summary>
        /// The argument is compared with Order.StaffAccessSyncId, so a sync id must be passed here,
        /// not a numeric id.
        /// </summary>
        public TotalCashRecievedSpecification(string staffAccessId) :
            base(x => x.Order.StaffAccessSyncId == staffAccessId &&
            x.paymentMode == 1 &&
            x.Order.OrderStatus == (int)Common.Models.enumOrderStatus.Settled)
        {
        }
    }
}
