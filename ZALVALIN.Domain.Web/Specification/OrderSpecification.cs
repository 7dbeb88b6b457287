/*
 * Builds an Order specification that loads the same related data as the online-order version but
 * passes no criteria to the base.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Web.Specification
{
    public class OrderSpecification : BaseSpecifcation<Order>
    {
        /// <summary>
        /// This calls the base's parameterless constructor, so only the includes below shape the
        /// query.
        /// </summary>
        public OrderSpecification()

        {

           
            AddIncludeWithThenBy(x => x
                                .Include(e=>e.OrderItems)
                                .ThenInclude(e => e.OrderItemModifiers)
                                .ThenInclude(e => e.OrderItemModifierChoices));

            AddIncludeWithThenBy(x => x
                                .Include(e => e.OrderItems)
                                .ThenInclude(e => e.OrderItemDiscounts));

            AddIncludeWithThenBy(x => x
                                .Include(e => e.OrderUpdateLogs)
                                .ThenInclude(e => e.OrderItemWasteReasons));
        }
    }
}
