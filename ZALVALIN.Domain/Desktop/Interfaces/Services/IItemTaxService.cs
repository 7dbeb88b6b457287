/*
 * Declares sync for item tax records. AddOnSync takes the new items and new store taxes, and
 * UpdateOnSync takes an item list.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
   public interface IItemTaxService
    {
        Task<ItemTax> GetBySyncId(string syncId);
        Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem, List<StoreTax> listNewTax);
        Task UpdateOnSync(ISyncEntity item, List<Item> listItem);
    }
}
