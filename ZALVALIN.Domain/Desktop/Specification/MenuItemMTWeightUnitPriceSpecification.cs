/*
 * Finds the active weight-type measurement row with the given id that belongs to the given item,
 * so an inactive or foreign row matches nothing.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemMTWeightUnitPriceSpecification : BaseSpecifcation<ItemMeasurementTypeWeight>
    {
        public MenuItemMTWeightUnitPriceSpecification(int itemId, int measurementId) :
           base(x => x.Id == measurementId && x.itemId == itemId && x.IsActive == true)
        { }
    }
}
