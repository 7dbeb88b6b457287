/*
 * Defines a specification for StoreItemPizzaIngredientGroupOption that loads each option's sizes
 * and each size's unit prices.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.Domain.Web.Specification
{
    public class PizzaToppingsGroupOptionSpecification : BaseSpecifcation<StoreItemPizzaIngredientGroupOption>
    {
        public PizzaToppingsGroupOptionSpecification()
            :base()
        {

            // Unit prices are reached through the size collection, so sizes are included first.
            AddIncludeWithThenBy(x => x
                                .Include(e => e.StoreItemPizzaIngredientGroupOptionSizes)
                                .ThenInclude(e => e.StoreItemPizzaIngredientGroupOptionSizeUnitPrices));
        }
    }
}
