/*
 * Lists active dine-in table groups in ascending display order.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class TableGroupSpecification : BaseSpecifcation<DineInTableGroup>
    {
        public TableGroupSpecification() : base(x => x.IsActive == true)
        {
            AddOrderBy(x => x.displayOrder);
        }
    }
}
