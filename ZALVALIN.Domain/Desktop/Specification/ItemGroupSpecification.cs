/*
 * Selects item groups whose SyncId equals the given sync id exactly.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ItemGroupSpecification : BaseSpecifcation<ItemGroup>
    {
        public ItemGroupSpecification(string syncId) : base(x => x.SyncId == syncId)
        { }
    }
}
