/*
 * Selects orders with IsLocked set, narrowed by a list of order ids or by order number.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class LockedOrderSpecification : BaseSpecifcation<Order>
    {
        public LockedOrderSpecification(List<int> listOrder) : base(x => x.IsLocked == true && listOrder.Contains(x.Id))
        {

        }

        /// <summary>
        /// A null or empty orderNo matches every locked order; otherwise it is a substring match,
        /// so "12" also finds "A1234".
        /// </summary>
        public LockedOrderSpecification(string orderNo) : base(x => x.IsLocked == true && (string.IsNullOrEmpty(orderNo) || x.OrderNo.Contains(orderNo)))
        {
        }
        /// <summary>
        /// The second argument is not read; it gives this exact-match overload a different
        /// signature from the substring one.
        /// </summary>
        public LockedOrderSpecification(string orderNo, string fake) : base(x => x.IsLocked == true && x.OrderNo == orderNo)
        {

        }
    }
}
