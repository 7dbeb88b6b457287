/*
 * Splits item services into two interfaces. IItemBaseService holds the sync operations keyed by
 * sync id and lists of new groups or items. IItemService extends it with size and unit-price
 * lookups that take a measurement type.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IItemBaseService
    {
        Task<Item> GetBySyncId(string syncId);
        Task<List<ISyncEntity>> AddOnSync(List<ISyncEntity> listItem, List<ItemGroup> listNewGroup);
        Task UpdateOnSync(ISyncEntity item, List<ItemGroup> listNewGroup);

        Task<int> GetIdOnSync(string itemSyncId, List<Item> listNew);
    }

    public interface IItemService:IItemBaseService
    {
        Task<List<ItemSize>> GetSize(int itemId, enumMeasurementType measurementType);
        /// <summary>
        /// sizeId is nullable, so a unit price can be requested without naming a size.
        /// </summary>
        Task<decimal> GetUnitPrice(int itemId, enumMeasurementType measurementType, int? sizeId);

    }

}
