using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class DiscountAccessLevelSpecification : BaseSpecifcation<DiscountAccessLevel>
    {
        public DiscountAccessLevelSpecification(string discountSynId, int accessId) :
            base(x => x.DiscountSyncId == discountSynId && x.LevelId == accessId)
        { }
    }
}
