/*
 * Measurement service for items priced without sizes. Sizes are never offered, and the price comes
 * from an active schedule or else the item's ItemPrice row. During sync it inserts ItemPrice
 * records with sequential ids and with item ids resolved through ItemBaseService. It updates an
 * existing record, found by SyncId, field by field. Changes go to the repository's Update or
 * AddRange, and no save is issued here.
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
    public class MTNormalService : MTBaseService, IMeasurementService
    {
        public MTNormalService(IUnitOfWorkDesktop unitOfWork, ItemBaseService itemBaseService) 
            : base(unitOfWork, itemBaseService)
        {
        }

        /// <summary>
        /// The task's result is null, so callers must treat null as no sizes for this measurement
        /// type.
        /// </summary>
        public Task<List<ItemSize>> GetSize(int itemId)
        {
            return Task.FromResult((List<ItemSize>)null);
        }

        /// <summary>
        /// Reads the local clock, where DayOfWeek cast to int gives Sunday = 0 through Saturday =
        /// 6. The schedule lookup is made without a size id even when one is passed. With no
        /// matching schedule it falls back to the item's ItemPrice row, and it returns 0.00 when
        /// neither exists.
        /// </summary>
        public async Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null)
        {
            int day = (int)DateTime.Now.DayOfWeek;
            TimeSpan time = DateTime.Now.TimeOfDay;
            var unitPrice = 0.00M;
            var listPriceSchedule = await GetItemScheduledUnitPrice(itemId, day, time);

            if (listPriceSchedule == null || listPriceSchedule.Count == 0)
            {
                var spec = new MenuItemUnitPriceSpecification(itemId);
                var price = await unitOfWork.itemPriceRepository.FirstOrDefault(spec);
                if (price is not null) unitPrice = price.unitPrice.Value;
            }
            else unitPrice = listPriceSchedule.First().unitPrice.Value;
            return unitPrice;
        }

        private Task<ItemPrice?> GetBySyncId(string syncId)
        {
            var t = new MenuItemUnitPriceSpecification(syncId);
            return unitOfWork.itemPriceRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Each record gets the next id after the stored maximum. For example, a maximum of 41 and
        /// three records give ids 42, 43 and 44. Cast throws InvalidCastException if any entry is
        /// not an ItemPrice. Each itemId is resolved from the record's itemSyncId against
        /// listNewItem through ItemBaseService.GetIdOnSync.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<ItemPrice>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // The ?? 0 covers an empty table, where Max yields null, so numbering starts
                    // at 1.
                    int MaxId = await unitOfWork.itemPriceRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    await unitOfWork.itemPriceRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// Ignores an entry that is null or not an ItemPrice, and a record with no stored match by
        /// SyncId. The item id is re-resolved only when itemSyncId changed. Price and active flag
        /// are copied when they differ.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item is not null)
            {
                ItemPrice? record = item as ItemPrice;
                if (record is not null)
                {
                    ItemPrice? existigItem = await GetBySyncId(record!.SyncId);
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
                        // Runs whenever a stored match exists, even if no field changed.
                        unitOfWork.itemPriceRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
