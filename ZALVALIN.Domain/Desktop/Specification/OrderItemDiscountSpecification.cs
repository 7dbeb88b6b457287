/*
 * Selects active item-level discounts on any item of one order, reaching the order through the
 * OrderItem navigation.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderItemDiscountSpecification : BaseSpecifcation<OrderItemDiscount>
    {
        public OrderItemDiscountSpecification(int orderId)
            : base(x => x.OrderItem.OrderId == orderId && x.isActive == true)
        { }
    }
}
