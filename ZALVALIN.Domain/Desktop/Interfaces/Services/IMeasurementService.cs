/*
 * Declares size and unit-price lookups for an item, with sizeId defaulting to null, plus adding
 * and updating synced records against lists of items.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IMeasurementService
    {
        Task<List<ItemSize>> GetSize(int itemId);
        Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null);
        Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem);
        Task UpdateOnSync(ISyncEntity item, List<Item> listItem);
    }
}
