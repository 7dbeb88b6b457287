/*
 * Lists active item groups in ascending display order.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuGroupSpecification : BaseSpecifcation<ItemGroup>
    {
        public MenuGroupSpecification() : base(x => x.IsActive == true)
        {
            // The sort is ascending, so the group with the lowest displayOrder comes first.
            AddOrderBy(x => x.displayOrder);
        }
    }
}
