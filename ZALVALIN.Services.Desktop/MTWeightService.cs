/*
 * Serves item weight rows (weight id, name, value and unit price) from the desktop unit of work,
 * and keeps them in step with incoming sync data. GetSize puts the weight mapper into the
 * inherited mapperService field and projects matching rows to ItemSize. GetItemUnitPrice takes a
 * scheduled price for the current local weekday and time first, and otherwise the weight row's own
 * price. AddOnSync numbers new rows above the stored maximum id and resolves their item ids.
 * UpdateOnSync copies changed fields onto the row found by sync id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    public class MTWeightService : MTBaseService, IMeasurementService
    {
        public MTWeightService(IUnitOfWorkDesktop unitOfWork,
                              Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) : 
                              base (unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }


        #region Public Methods
        public Task<List<ItemSize>> GetSize(int itemId)
        {
            // The weight mapper is written to the shared inherited field on every call, so Map()
            // below reads this one rather than one left by another caller.
            this.mapperService = dtoMapperResolver(MapperType.MeasurementTypeWeightMapper);

            ISpecification<ItemMeasurementTypeWeight> condition = new ItemMeasurementWeightSpecification(itemId);
            return unitOfWork.itemMeasurementTypeWeightRepository.Find<ItemSize>(this.mapperService.Map(), 
                                                                               null, 
                                                                               condition);
        }

        public async Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null)
        {
            // The day is cast from DayOfWeek, Sunday = 0 through Saturday = 6, so a Friday call
            // passes 5.
            int day = (int)System.DateTime.Now.DayOfWeek;
            TimeSpan time = DateTime.Now.TimeOfDay;
            decimal unitPrice = 0.00m;

            // A scheduled price wins over the stored one; if the lookup returns several entries,
            // only the first entry's unitPrice counts.
            var listPriceSchedule = await GetItemScheduledUnitPrice(itemId, day, time, sizeId);
            // With no schedule entry and no sizeId, 0.00 is returned; otherwise the weight row
            // matched by item and sizeId supplies the price, and 0.00 stays if none matches.
            if (listPriceSchedule == null || listPriceSchedule.Count == 0)
            {
                if (!sizeId.HasValue) return unitPrice;
                ISpecification<ItemMeasurementTypeWeight> spec = new MenuItemMTWeightUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.itemMeasurementTypeWeightRepository.FirstOrDefault(spec);
                if (price != null)
                    unitPrice = price.unitPrice.Value;
            }
            else
                unitPrice = listPriceSchedule.First().unitPrice.Value; 


            return unitPrice;
        }

        #endregion

        #region Sync

        private Task<ItemMeasurementTypeWeight> GetBySyncId(string syncId)
        {
            ISpecification<ItemMeasurementTypeWeight> condition = new ItemMeasurementWeightSpecification(syncId);
            return unitOfWork.itemMeasurementTypeWeightRepository.FirstOrDefault(condition);
        }

        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                // Every element must be an ItemMeasurementTypeWeight, or Cast throws.
                var listRecord = listItem.Cast<ItemMeasurementTypeWeight>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // An empty table makes Max null and the start 0, so the first new id is 1;
                    // with a maximum of 7 and two records, the ids become 8 and 9.
                    var MaxId = (await unitOfWork.itemMeasurementTypeWeightRepository.Max(x => x.Id)).GetValueOrDefault();  // record to insert, to avoid duplicate on Id
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId += 1;
                        listRecord[ctr].Id = MaxId;
                        // The item id comes from resolving the record's itemSyncId through the
                        // item service, with listNewItem passed along.
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    // Rows are added in a single call once all ids are set.
                    await unitOfWork.itemMeasurementTypeWeightRepository.AddRange(listRecord);
                }
            }
        }

        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item != null)
            {
                var record = (ItemMeasurementTypeWeight)item;
                if (record != null)
                {
                    // If no stored row carries this SyncId, nothing is updated or inserted.
                    var existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // The item link is re-resolved only when itemSyncId differs, which avoids
                        // a lookup on every update.
                        if (existigItem.itemSyncId != record.itemSyncId)
                        {
                            existigItem.itemSyncId = record.itemSyncId;
                            existigItem.itemId = await itemBaseService.GetIdOnSync(record.itemSyncId, listItem);
                        }

                        // The remaining fields, IsActive included, are each copied only when their
                        // values differ.
                        if (existigItem.weightId != record.weightId)
                        {
                            existigItem.weightId = record.weightId;
                        }

                        if (existigItem.weightName != record.weightName)
                        {
                            existigItem.weightName = record.weightName;
                        }

                        if (existigItem.weight != record.weight)
                        {
                            existigItem.weight = record.weight;
                        }

                        if (existigItem.unitPrice != record.unitPrice)
                        {
                            existigItem.unitPrice = record.unitPrice;
                        }

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Update is called for any found row, whether or not a field changed.
                        unitOfWork.itemMeasurementTypeWeightRepository.Update(existigItem);
                    }
                }
            }
        }

        #endregion

    }
}
