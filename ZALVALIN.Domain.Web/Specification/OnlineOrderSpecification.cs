/*
 * Builds an Order query specification that keeps confirmed orders whose status number is zero or
 * past Pending. It also asks for related data to be loaded with them: items with their modifiers
 * and choices, items with their discounts, and update logs with their waste reasons.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Enums;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Web.Specification
{
    public class OnlineOrderSpecification : BaseSpecifcation<Order>
    {
        /// <summary>
        /// An order passes when its StatusNumber is zero or greater than Pending's number, so
        /// Pending itself and lower nonzero numbers are left out.
        /// </summary>
        public OnlineOrderSpecification()
            :base(o => o.Status == OrderStatus.Confirmed && (o.StatusNumber == 0 || o.StatusNumber > (int)OrderStatusNumber.Pending))
        {

            AddIncludeWithThenBy(x => x
                                .Include(e => e.OrderItems)
                                .ThenInclude(e => e.OrderItemModifiers)
                                .ThenInclude(e => e.OrderItemModifierChoices));

            // OrderItems is included again in a separate chain so that a second child collection
            // of the items is loaded.
            AddIncludeWithThenBy(x => x
                                .Include(e => e.OrderItems)
                                .ThenInclude(e => e.OrderItemDiscounts));

            AddIncludeWithThenBy(x => x
                                .Include(e => e.OrderUpdateLogs)
                                .ThenInclude(e => e.OrderItemWasteReasons));
        }
    }
}
