/*
 * Selects ItemPrice rows, either the active ones for an item or any row with a given sync id.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemUnitPriceSpecification : BaseSpecifcation<ItemPrice>
    {
        public MenuItemUnitPriceSpecification(int itemId) : base(x => x.itemId == itemId && x.IsActive == true)
        { }

        public MenuItemUnitPriceSpecification(string syncId) : base(x => x.SyncId.Equals(syncId))
        { }
    }
}
