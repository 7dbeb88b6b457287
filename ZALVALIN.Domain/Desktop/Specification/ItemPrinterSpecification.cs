/*
 * Selects ItemPrinter links by their own sync id, by a list of item ids, or by printer id and
 * printer sync id.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class ItemPrinterSpecification : BaseSpecifcation<ItemPrinter>
    {
        public ItemPrinterSpecification(string syncId) : base(x => x.SyncId.Equals(syncId)
         )
        { }

        /// <summary>
        /// Ids are compared in their string form, so the list must hold values such as "42" that
        /// match itemId.ToString().
        /// </summary>
        public ItemPrinterSpecification(List<string> listItemIds) : base(x => listItemIds.Contains(x.itemId.ToString()))
        { }
        public ItemPrinterSpecification(int id, string syncId) : base(x => x.printerId == id
         && x.printerSyncId.Equals(syncId))
        { }
    }
}
