/*
 * Builds Order queries by Id. One overload can narrow the match to a staff member's orders. The
 * other eagerly loads the order's item graph and update log through Entity Framework Core include
 * chains.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderDetailSpecification : BaseSpecifcation<Order>
    {
        /// <summary>
        /// A null staffAccessId makes the second clause true, so the order is matched by Id alone;
        /// otherwise StaffAccessSyncId must equal it.
        /// </summary>
        public OrderDetailSpecification(int orderId, string staffAccessId, string fake) : base(x => x.Id == orderId && (staffAccessId == null || x.StaffAccessSyncId == staffAccessId))
        {
        }
        public OrderDetailSpecification(int orderId, string fake) : base(x => x.Id == orderId)
        {
            // Each ThenInclude goes one level deeper from the navigation before it, so sibling
            // branches under OrderItems, such as discounts and toppings, each need their own
            // Include chain.
            AddIncludeWithThenBy(x => x.Include(e => e.OrderItems)
                .ThenInclude(e => e.OrderItemModifiers)
                .ThenInclude(e => e.OrderItemModifierChoices));
           

            AddIncludeWithThenBy(x => x.Include(e => e.OrderItems)
               .ThenInclude(e => e.OrderItemDiscounts));

            AddIncludeWithThenBy(x => x.Include(e => e.OrderItems)
               .ThenInclude(e => e.OrderPizzaToppings));

            AddIncludeWithThenBy(x => x.Include(e => e.OrderUpdateLog)
              .ThenInclude(e => e.OrderItemWasteReasons));

            AddIncludeWithThenBy(x => x.Include(e => e.OrderItems)
              .ThenInclude(e => e.OrderItemModifiers)
              .ThenInclude(e => e.OrderItemModifierChoices));
            

            AddIncludeWithThenBy(x => x.Include(e => e.OrderItems)
              .ThenInclude(e => e.OrderPizzaToppings)
              .ThenInclude(e => e.ToppingsDeatil));


            AddIncludeWithThenBy(x => x.Include(e => e.OrderUpdateLog)
              .ThenInclude(e => e.OrderItemWasteReasons));
        }
    }
}
