/*
 * Selects cash payments on orders settled since store open by a cashier other than the given staff
 * access.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OtherCashierCashSaleSpecification : BaseSpecifcation<OrderPayment>
    {
        /// <summary>
        /// An order counts as another cashier's when either the id or the sync id differs. For
        /// example, the same id with a different sync id is included, which is the exact opposite
        /// of CashSaleSpecification.
        /// </summary>
        public OtherCashierCashSaleSpecification(int staffAccessId, string staffAccessSyncId, DateTime storeOpenTime) :
            base(x => x.Order.SettledByStaffAccess.IsCashier == true && (x.Order.SettledBy != staffAccessId || x.Order.SettledBySync != staffAccessSyncId)
            && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime && x.paymentMode == (int)PaymentMode.Cash)
        {
        }
    }
}
