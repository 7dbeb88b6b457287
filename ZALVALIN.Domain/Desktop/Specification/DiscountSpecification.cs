/*
 * Selects a Discount by its numeric id, or by id and sync id together, where both must match.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class DiscountSpecification : BaseSpecifcation<Discount>
    {
        public DiscountSpecification(int id)
            : base(x => x.Id == id)
        {
        }

        public DiscountSpecification(int id, string syncId)
            : base(x => x.Id == id && x.SyncId == syncId)
        {
        }
    }
}
