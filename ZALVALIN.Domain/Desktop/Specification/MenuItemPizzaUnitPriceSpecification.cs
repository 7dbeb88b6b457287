/*
 * Finds the active Pizza price row for an item in one pizza size. Both itemId and PizzaSizeId must
 * match.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemPizzaUnitPriceSpecification : BaseSpecifcation<Pizza>
    {
        public MenuItemPizzaUnitPriceSpecification(int itemId, int pizzaSizeId) :
           base(x => x.PizzaSizeId == pizzaSizeId && x.itemId == itemId && x.IsActive == true)
        { }
    }
}
