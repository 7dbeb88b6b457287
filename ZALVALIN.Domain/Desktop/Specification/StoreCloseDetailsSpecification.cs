/*
 * Lists closed store shift logs by descending id, so the first result is the closed shift with the
 * highest id.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class StoreCloseDetailsSpecification : BaseSpecifcation<StoreShiftLog>
    {
        public StoreCloseDetailsSpecification() : base(x => x.CloseTime != null)
        {
            AddOrderByDescending(x => x.Id);
        }
    }
}
