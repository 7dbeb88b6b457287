/*
 * Selects size-type measurement rows either for one item id or by sync id. Unlike the unit-price
 * lookup, neither form checks IsActive.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ItemMeasurementSizeSpecification : BaseSpecifcation<ItemMeasurementTypeSize>
    {
        public ItemMeasurementSizeSpecification(int itemId) : base(x => x.itemId.Equals(itemId))
        { }

        public ItemMeasurementSizeSpecification(string syncId) : base(x => x.SyncId.Equals(syncId))
        { }
    }
}
