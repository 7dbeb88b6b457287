/*
 * Selects scale-type measurement rows either for one item id or by sync id. Unlike the unit-price
 * lookup, neither form checks IsActive.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ItemMeasurementScaleSpecification : BaseSpecifcation<ItemMeasurementTypeScale>
    {
        public ItemMeasurementScaleSpecification(int itemId) : base(x => x.itemId.Equals(itemId))
        { }

        public ItemMeasurementScaleSpecification(string syncId) : base(x => x.SyncId.Equals(syncId))
        { }
    }
}
