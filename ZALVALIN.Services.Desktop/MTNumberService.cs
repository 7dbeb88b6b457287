/*
 * Measurement service for items sold in numbered sizes, backed by ItemMeasurementTypeNumber rows.
 * GetSize first stores the mapper for MapperType.MeasurementTypeNumberMapper in the shared
 * mapperService field, then maps those rows to ItemSize with it. Pricing prefers an active
 * schedule for the item and size, then the size row's own unit price. Sync inserts rows with ids
 * counted up from the table's maximum and updates a row found by SyncId, including its number.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Services.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.Services.Desktop
{
    public class MTNumberService : MTBaseService, IMeasurementService
    {
        public MTNumberService(IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) 
            : base(unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }

        /// <summary>
        /// Calls dtoMapperResolver directly, so it needs the resolver given to the constructor. The
        /// mapper's Map() result is handed to Find as the projection, with null as the second
        /// argument.
        /// </summary>
        public Task<List<ItemSize>> GetSize(int itemId)
        {
            mapperService = dtoMapperResolver(MapperType.MeasurementTypeNumberMapper);
            var t = new ItemMeasurementNumberSpecification(itemId);
            return unitOfWork.itemMeasurementTypeNumberRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }

        /// <summary>
        /// Unlike the unsized service, this passes the size id to the schedule lookup. With no
        /// matching schedule and no sizeId it returns 0.00 at once, because the fallback row is
        /// keyed by both item and size. For example, item 7 with size 2 and no schedule reads the
        /// number row for (7, 2) and returns its unitPrice, or 0.00 if there is no row.
        /// </summary>
        public async Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null)
        {
            int day = (int)DateTime.Now.DayOfWeek;
            TimeSpan time = DateTime.Now.TimeOfDay;
            var unitPrice = 0.00M;
            var listPriceSchedule = await GetItemScheduledUnitPrice(itemId, day, time, sizeId);

            if (listPriceSchedule == null || listPriceSchedule.Count == 0)
            {
                if (!sizeId.HasValue) return unitPrice;
                var spec = new MenuItemMTNumberUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.itemMeasurementTypeNumberRepository.FirstOrDefault(spec);
                if (price is not null) unitPrice = price.unitPrice.Value;
            }
            else unitPrice = listPriceSchedule.First().unitPrice.Value;
            return unitPrice;
        }

        /// <summary>
        /// Uses the same specification type as GetSize, built here from a sync id string instead of
        /// an item id.
        /// </summary>
        private Task<ItemMeasurementTypeNumber?> GetBySyncId(string syncId)
        {
            var t = new ItemMeasurementNumberSpecification(syncId);
            return unitOfWork.itemMeasurementTypeNumberRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Ids continue from the stored maximum, so a maximum of 10 gives 11, 12 and so on. Every
        /// entry must be an ItemMeasurementTypeNumber, or Cast throws. Each itemId is resolved from
        /// the record's itemSyncId against listNewItem.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<ItemMeasurementTypeNumber>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // An empty table yields null from Max, and ?? 0 turns that into 0.
                    int MaxId = await unitOfWork.itemMeasurementTypeNumberRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    await unitOfWork.itemMeasurementTypeNumberRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// Copies itemSyncId (and re-resolves itemId), unitPrice, IsActive and number when each
        /// differs from the stored row. Unmatched or wrong-typed input is skipped.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item is not null)
            {
                ItemMeasurementTypeNumber? record = item as ItemMeasurementTypeNumber;
                if (record is not null)
                {
                    ItemMeasurementTypeNumber? existigItem = await GetBySyncId(record!.SyncId);
                    if (existigItem is not null)
                    {
                        if (existigItem.itemSyncId != record!.itemSyncId)
                        {
                            existigItem.itemSyncId = record!.itemSyncId;
                            existigItem.itemId = await itemBaseService.GetIdOnSync(record!.itemSyncId, listItem);
                        }
                        if (existigItem.unitPrice != record.unitPrice)
                        {
                            existigItem.unitPrice = record.unitPrice;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }
                        if (existigItem.number != record.number)
                        {
                            existigItem.number = record.number;
                        }
                        // Update runs on any SyncId match, changed or not.
                        unitOfWork.itemMeasurementTypeNumberRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
