/*
 * Selects the order items whose id is in the given list. An empty list matches no rows.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderItemSpecification : BaseSpecifcation<OrderItem>
    {
        public OrderItemSpecification(List<int> listOrderItemIds) : base(x => listOrderItemIds.Contains(x.Id))
        {
        }
    }
}
