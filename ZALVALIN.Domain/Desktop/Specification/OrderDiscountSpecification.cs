/*
 * Fetches an order's active discount entries with their Discount entity loaded; inactive entries
 * are left out.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderDiscountSpecification : BaseSpecifcation<OrderDiscount>
    {
        public OrderDiscountSpecification(int orderId) : base(x => x.OrderId == orderId && x.isActive == true)
        {
            AddInclude(x => x.Discount);
        }
    }
}
