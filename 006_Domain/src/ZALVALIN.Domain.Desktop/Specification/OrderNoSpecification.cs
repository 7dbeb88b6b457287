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
    }
}
