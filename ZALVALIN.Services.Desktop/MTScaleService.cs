/*
 * Measurement service for items priced by scale, backed by ItemMeasurementTypeScale rows. GetSize
 * first stores the mapper for MapperType.MeasurementTypeScaleMapper in the shared mapperService
 * field, then maps an item's rows to ItemSize. Pricing prefers an active schedule for the item and
 * size, then the scale row's unit price. Sync inserts rows with ids continuing from the stored
 * maximum and updates a row found by SyncId, including scaleId and scale.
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
    public class MTScaleService : MTBaseService, IMeasurementService
    {
        public MTScaleService(IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) 
            : base(unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }

        /// <summary>
        /// Calls dtoMapperResolver directly, so it needs the resolver given to the constructor. The
        /// mapped result is the projection passed to Find.
        /// </summary>
        public Task<List<ItemSize>> GetSize(int itemId)
        {
            mapperService = dtoMapperResolver(MapperType.MeasurementTypeScaleMapper);
            var t = new ItemMeasurementScaleSpecification(itemId);
            return unitOfWork.itemMeasurementTypeScaleRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }

        /// <summary>
        /// Takes the day from the local clock, Sunday = 0 through Saturday = 6. For example, item 5
        /// with size 1 on a Monday at 12:30 first looks for a day-1 schedule covering 12:30, and
        /// failing that reads the scale row for (5, 1). Returns 0.00 when there is no sizeId and no
        /// schedule, or when the row is missing.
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
                var spec = new MenuItemMTScaleUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.itemMeasurementTypeScaleRepository.FirstOrDefault(spec);
                if (price is not null) unitPrice = price.unitPrice.Value;
            }
            else unitPrice = listPriceSchedule.First().unitPrice.Value;
            return unitPrice;
        }

        /// <summary>
        /// Shares the specification type with GetSize, built here from a sync id string.
        /// </summary>
        private Task<ItemMeasurementTypeScale?> GetBySyncId(string syncId)
        {
            var t = new ItemMeasurementScaleSpecification(syncId);
            return unitOfWork.itemMeasurementTypeScaleRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Ids continue from the current maximum, which is 0 for an empty table, so three records
        /// then get 1, 2 and 3. Cast throws InvalidCastException for any entry that is not an
        /// ItemMeasurementTypeScale. Each itemId is resolved from its itemSyncId against
        /// listNewItem.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<ItemMeasurementTypeScale>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    int MaxId = await unitOfWork.itemMeasurementTypeScaleRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    await unitOfWork.itemMeasurementTypeScaleRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// Copies itemSyncId, scaleId, scale, unitPrice and IsActive when each differs. scaleId is
        /// taken as given, not re-resolved from a sync id the way itemId is. Null, wrong-typed or
        /// unmatched input is ignored.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item is not null)
            {
                ItemMeasurementTypeScale? record = item as ItemMeasurementTypeScale;
                if (record is not null)
                {
                    ItemMeasurementTypeScale? existigItem = await GetBySyncId(record!.SyncId);
                    if (existigItem is not null)
                    {
                        if (existigItem.itemSyncId != record!.itemSyncId)
                        {
                            existigItem.itemSyncId = record!.itemSyncId;
                            existigItem.itemId = await itemBaseService.GetIdOnSync(record!.itemSyncId, listItem);
                        }
                        if (existigItem.scaleId != record.scaleId)
                        {
                            existigItem.scaleId = record.scaleId;
                        }
                        if (existigItem.scale != record.scale)
                        {
                            existigItem.scale = record.scale;
                        }
                        if (existigItem.unitPrice != record.unitPrice)
                        {
                            existigItem.unitPrice = record.unitPrice;
                        }
                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }
                        // Runs on every match, even if nothing changed, and no save is issued
                        // here.
                        unitOfWork.itemMeasurementTypeScaleRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
