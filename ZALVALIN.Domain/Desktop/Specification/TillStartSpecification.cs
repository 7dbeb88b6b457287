/*
 * Finds open cash-in logs dated today or earlier, ordered by ascending id so the lowest id comes
 * first.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class TillStartSpecification : BaseSpecifcation<StaffCashInLog>
    {
        public TillStartSpecification() : base(x => x.InDate <= DateTime.Today && x.OutTime == null)
        {
            AddOrderBy(x => x.Id);
        }
    }
}
