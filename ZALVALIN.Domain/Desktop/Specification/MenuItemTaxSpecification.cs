/*
 * Selects ItemTax links by their own sync id, by item (active links only), or by tax id plus tax
 * sync id.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class MenuItemTaxSpecification : BaseSpecifcation<ItemTax>
    {
        public MenuItemTaxSpecification(string syncId) : base(x => x.SyncId.Equals(syncId))
        { }

        public MenuItemTaxSpecification(int itemId) : base(x => x.itemId == itemId && x.IsActive == true)
        { }
        /// <summary>
        /// This form ignores IsActive and matches on the tax side of the link, not the item side.
        /// </summary>
        public MenuItemTaxSpecification(int id, string syncId) : base(x => x.taxId == id
         && x.taxSyncId.Equals(syncId))
        { }
    }
}
