/*
 * Gets an item's active pizza rows, each with its PizzaSize loaded.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class PizzaSizeSpecification : BaseSpecifcation<Pizza>
    {
        public PizzaSizeSpecification(int itemId) : base(x => x.itemId == itemId && x.IsActive == true)
        {
            AddInclude(x => x.PizzaSize);
        }
    }
}
