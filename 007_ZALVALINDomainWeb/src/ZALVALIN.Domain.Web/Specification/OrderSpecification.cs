using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Enums;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Web.Specification
{
    public class OrderSpecification : BaseSpecifcation<Order>
    {
        public OrderSpecification()

        {

           
            AddInclude(x => x
                                .Include(e=>e.OrderItems)
                                .ThenInclude(e => e.OrderItemModifiers)
                                .ThenInclude(e => e.OrderItemModifierChoices));

            AddInclude(x => x
                                .Include(e => e.OrderItems)
                                .ThenInclude(e => e.OrderItemDiscounts));

            AddInclude(x => x
                                .Include(e => e.OrderUpdateLogs)
                                .ThenInclude(e => e.OrderItemWasteReasons));
        }
    }
}
