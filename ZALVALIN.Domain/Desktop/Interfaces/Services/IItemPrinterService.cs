/*
 * Declares sync for item-to-printer records. AddOnSync takes the new items and new printers, while
 * UpdateOnSync takes only an item list.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IItemPrinterService
    {
        Task<ItemPrinter> GetBySyncId(string syncId);
        Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem, List<Printer> listNewPrinter);
        Task UpdateOnSync(ISyncEntity item, List<Item> listItem);
    }
}
