/*
 * Finds DiscountAccessLevel rows in one of two ways: by a discount sync id with a level id, or by
 * level id with the discount level of the linked StoreDiscount.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class DiscountAccessLevelSpecification : BaseSpecifcation<DiscountAccessLevel>
    {
        public DiscountAccessLevelSpecification(string discountSynId, int accessId) :
            base(x => x.DiscountSyncId == discountSynId && x.LevelId == accessId)
        { }
        public DiscountAccessLevelSpecification(int levelId, int discountLevelId) :
            base(x => x.LevelId == levelId && x.StoreDiscount.DiscountLevelId == discountLevelId)
        {
            // The predicate reads StoreDiscount.DiscountLevelId, so that navigation is included.
            AddInclude(x => x.StoreDiscount);
        }
    }
}
