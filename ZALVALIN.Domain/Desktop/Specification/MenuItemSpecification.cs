/*
 * Selects items whose SyncId equals the given sync id exactly.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemSpecification : BaseSpecifcation<Item>
    {
        public MenuItemSpecification(string syncId) : base(x => x.SyncId.Equals(syncId)
         )
        { }
    }
}
