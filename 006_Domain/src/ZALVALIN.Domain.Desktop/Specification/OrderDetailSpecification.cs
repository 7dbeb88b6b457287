using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderDetailSpecification : BaseSpecifcation<Order>
    {
        public OrderDetailSpecification(int orderId, string fake) : base(x => x.Id == orderId)
        {
            AddInclude(x => x.Include(e => e.OrderItems)
                .ThenInclude(e => e.OrderItemModifiers)
                .ThenInclude(e => e.OrderItemModifierChoices));
           

            AddInclude(x => x.Include(e => e.OrderItems)
               .ThenInclude(e => e.OrderItemDiscounts));

            AddInclude(x => x.Include(e => e.OrderItems)
               .ThenInclude(e => e.OrderPizzaToppings));

            AddInclude(x => x.Include(e => e.OrderUpdateLog)
              .ThenInclude(e => e.OrderItemWasteReasons));

            AddInclude(x => x.Include(e => e.OrderItems)
              .ThenInclude(e => e.OrderItemModifiers)
              .ThenInclude(e => e.OrderItemModifierChoices));
            

            AddInclude(x => x.Include(e => e.OrderItems)
              .ThenInclude(e => e.OrderPizzaToppings)
              .ThenInclude(e => e.ToppingsDeatil));


            AddInclude(x => x.Include(e => e.OrderUpdateLog)
              .ThenInclude(e => e.OrderItemWasteReasons));
        }
    }
}
