/*
 * Loads the active modifier choices whose parent modifier belongs to the item and is itself
 * active. The parent ItemModifier is loaded with each choice.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemModifierSpecification : BaseSpecifcation<ItemModifierChoice>
    {
        public MenuItemModifierSpecification(int itemId) : base(x => x.ItemModifier.itemId == itemId && x.ItemModifier.IsActive == true && x.IsActive == true)
        {
            AddInclude(x => x.ItemModifier);
        }
    }
}
