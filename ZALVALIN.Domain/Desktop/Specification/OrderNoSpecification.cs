/*
 * Sorts Order rows by descending Id so the newest comes first. The dated overload keeps only
 * orders strictly after the given store close time.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderNoSpecification : BaseSpecifcation<Order>
    {
        public OrderNoSpecification()
        {
            AddOrderByDescending(x => x.Id);
        }
        public OrderNoSpecification(DateTime storeCloseTime) : base(x => x.OrderDate > storeCloseTime)
        {
            AddOrderByDescending(x => x.Id);
        }
    }
}
