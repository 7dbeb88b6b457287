/*
 * Defines two sync-id lookups, one for ItemModifier rows and one for ItemModifierChoice rows, each
 * matching SyncId exactly.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ItemModifierSpecification : BaseSpecifcation<ItemModifier>
    {
        public ItemModifierSpecification(string syncId) : base(x => x.SyncId == syncId)
        { }
    }

    /// <summary>
    /// Same exact SyncId match as above, but over modifier choices.
    /// </summary>
    public class ItemModifierChoiceSpecification : BaseSpecifcation<ItemModifierChoice>
    {
        public ItemModifierChoiceSpecification(string syncId) : base(x => x.SyncId == syncId)
        { }
    }
}
