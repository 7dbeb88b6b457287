using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ActiveMenuItemsSpecification : BaseSpecifcation<Item>
    {
        public ActiveMenuItemsSpecification()
        {
            AddInclude(x => x.ItemGroup);
            AddOrderBy(x=>x.ItemGroup.displayOrder, new System.Linq.Expressions.Expression<Func<Item, object>>[] { x=>x.displayOrder });
        }

    }
}
