/*
 * Serves item size rows (height, width, depth, their names and ids, and a unit price) from the
 * desktop unit of work, and keeps them in step with incoming sync data. GetSize resolves the size
 * mapper into the inherited mapperService field and projects matching rows to ItemSize.
 * GetItemUnitPrice asks the inherited schedule lookup for the current local weekday and time, and
 * falls back to the size row's own price. AddOnSync gives new rows consecutive ids above the
 * stored maximum and resolves their item ids. UpdateOnSync copies changed fields onto the row
 * found by sync id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.Services.Desktop
{
    /// <summary>
    /// The unit of work, mapper resolver, item service and mapperService field all come from
    /// MTBaseService.
    /// </summary>
    public class MTSizeService : MTBaseService , IMeasurementService
    {
        public MTSizeService(IUnitOfWorkDesktop unitOfWork,
                              Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) : 
                              base (unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }



        #region Public Methods

        public Task<List<ItemSize>> GetSize(int itemId)
        {
            // The mapper is resolved on every call into a field shared with the base class, so
            // Map() below must read it after this assignment.
            this.mapperService = dtoMapperResolver(MapperType.MeasurementTypeSizeMapper);

            // This specification is built from an item id; GetBySyncId uses its string overload
            // instead.
            ISpecification<ItemMeasurementTypeSize> condition = new ItemMeasurementSizeSpecification(itemId);
            return unitOfWork.itemMeasurementTypeSizeRepository.Find<ItemSize>(this.mapperService.Map(), 
                                                                               null, 
                                                                               condition);
        }

        public async Task<decimal> GetItemUnitPrice(int itemId, int? sizeId = null)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so a call on a Wednesday passes 3;
            // day and time both come from the local clock.
            int day = (int)System.DateTime.Now.DayOfWeek;
            TimeSpan time = DateTime.Now.TimeOfDay;
            decimal unitPrice = 0.00m;

            // The schedule is checked first, so a scheduled price overrides the row's stored
            // price; when several entries come back, only the first one's unitPrice is used.
            var listPriceSchedule = await GetItemScheduledUnitPrice(itemId, day, time, sizeId);
            // With no schedule entry and no size, there is no row to fall back on, so 0.00 is
            // returned; with a size, the row's price is used, and 0.00 remains if no row matches.
            if (listPriceSchedule == null || listPriceSchedule.Count == 0)
            {
                if (!sizeId.HasValue) return unitPrice;
                ISpecification<ItemMeasurementTypeSize> spec = new MenuItemMTSizeUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.itemMeasurementTypeSizeRepository.FirstOrDefault(spec);
                if (price != null)
                    unitPrice = price.unitPrice.Value;
            }
            else
                unitPrice = listPriceSchedule.First().unitPrice.Value; 

            return unitPrice;
        }

        #endregion

        #region Sync

        private Task<ItemMeasurementTypeSize> GetBySyncId(string syncId)
        {
            ISpecification<ItemMeasurementTypeSize> condition = new ItemMeasurementSizeSpecification(syncId);
            return unitOfWork.itemMeasurementTypeSizeRepository.FirstOrDefault(condition);
        }

        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                // Cast requires every element to be an ItemMeasurementTypeSize; an element of any
                // other entity type makes it throw.
                var listRecord = listItem.Cast<ItemMeasurementTypeSize>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // Max is nullable, so an empty table yields 0 and the first id is 1; with a
                    // stored maximum of 41 and three records, the ids become 42, 43 and 44.
                    var MaxId = (await unitOfWork.itemMeasurementTypeSizeRepository.Max(x => x.Id)).GetValueOrDefault();  // record to insert, to avoid duplicate on Id
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId += 1;
                        listRecord[ctr].Id = MaxId;
                        // The local item id is replaced by what the item service resolves from the
                        // record's itemSyncId, with listNewItem passed to that lookup.
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    }
                    // All records are added in one call, only after every id and item id has been
                    // set.
                    await unitOfWork.itemMeasurementTypeSizeRepository.AddRange(listRecord);
                }
            }
        }

        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item != null)
            {
                var record = (ItemMeasurementTypeSize)item;
                if (record != null)
                {
                    // A SyncId that matches no stored row leaves the method with nothing done;
                    // this path never inserts.
                    var existigItem = await GetBySyncId(record.SyncId);
                    if (existigItem != null)
                    {
                        // itemId is re-resolved only when the item sync id changes, so an
                        // unchanged link needs no lookup.
                        if (existigItem.itemSyncId != record.itemSyncId)
                        {
                            existigItem.itemSyncId = record.itemSyncId;
                            existigItem.itemId = await itemBaseService.GetIdOnSync(record.itemSyncId, listItem);
                        }

                        // Each remaining field is copied only when it differs; IsActive is
                        // included, so activation changes also arrive this way.
                        if (existigItem.heightSizeId != record.heightSizeId)
                        {
                            existigItem.heightSizeId = record.heightSizeId;
                        }

                        if (existigItem.heightSizeName != record.heightSizeName)
                        {
                            existigItem.heightSizeName = record.heightSizeName;
                        }

                        if (existigItem.height != record.height)
                        {
                            existigItem.height = record.height;
                        }

                        if (existigItem.widthSizeId != record.widthSizeId)
                        {
                            existigItem.widthSizeId = record.widthSizeId;
                        }

                        if (existigItem.widthSizeName != record.widthSizeName)
                        {
                            existigItem.widthSizeName = record.widthSizeName;
                        }

                        if (existigItem.width != record.width)
                        {
                            existigItem.width = record.width;
                        }

                        if (existigItem.depthSizeId != record.depthSizeId)
                        {
                            existigItem.depthSizeId = record.depthSizeId;
                        }

                        if (existigItem.depthSizeName != record.depthSizeName)
                        {
                            existigItem.depthSizeName = record.depthSizeName;
                        }

                        if (existigItem.depth != record.depth)
                        {
                            existigItem.depth = record.depth;
                        }
                                                
                        if (existigItem.unitPrice != record.unitPrice)
                        {
                            existigItem.unitPrice = record.unitPrice;
                        }

                        if (existigItem.IsActive != record.IsActive)
                        {
                            existigItem.IsActive = record.IsActive;
                        }

                        // Update runs whenever a row was found, even if no field differed.
                        unitOfWork.itemMeasurementTypeSizeRepository.Update(existigItem);

                    }
                }
            }
        }

        #endregion
    }
}
