/*
 * Builds Item queries that eager-load each item's ItemGroup and sort by display order. The
 * parameterless form adds no filter of its own, while the other two keep only items of one group,
 * chosen by group id or by group name.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ActiveMenuItemsSpecification : BaseSpecifcation<Item>
    {
        public ActiveMenuItemsSpecification()
        {
            AddInclude(x => x.ItemGroup);
            // Items are ordered by their group's displayOrder first, with the item's own
            // displayOrder passed as a further sort key.
            AddOrderBy(x=>x.ItemGroup.displayOrder, new System.Linq.Expressions.Expression<Func<Item, object>>[] { x=>x.displayOrder });
        }
        public ActiveMenuItemsSpecification(int groupId) : base(x => x.groupId == groupId)
        {
            AddInclude(x => x.ItemGroup);
            AddOrderBy(x => x.displayOrder);
        }
        public ActiveMenuItemsSpecification(string groupName) : base(x => x.ItemGroup.name == groupName)
        {
            AddInclude(x => x.ItemGroup);
            AddOrderBy(x => x.displayOrder);
        }

    }
}
