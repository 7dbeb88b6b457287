/*
 * Handles pizza records in the local store during sync, on top of the general item service it
 * extends. Sizes are looked up through a resolver chosen by measurement type, and topping sizes
 * through the pizza measurement service. Incoming pizzas carry sync ids for their item and pizza
 * size, which AddOnSync and UpdateOnSync turn into local ids, first from stored rows and then from
 * lists of records added in the same pass. Newly synced sizes therefore need ids before pizzas can
 * refer to them, and PizzaSizeService.AddOnSync assigns those ids.
 */
using AutoMapper;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class PizzaItemService : ItemService, IPizzaItemService
    {
        readonly IPizzaMeasurementService pizzaMeasurementService;
        readonly IPizzaSizeService pizzaSizeService;

        public PizzaItemService(IUnitOfWorkDesktop unitOfWork,
            Func<enumMeasurementType, IMeasurementService> measurementTypeResolver,
            IPizzaMeasurementService pizzaMeasurementService,
            IMenuGroupService menuGroupService,
            IPizzaSizeService pizzaSizeService) : base(unitOfWork, measurementTypeResolver, menuGroupService)
        {
            this.pizzaMeasurementService = pizzaMeasurementService;
            this.pizzaSizeService = pizzaSizeService;
        }

        /// <summary>
        /// Picks the measurement service for the given type through the injected resolver and
        /// returns that service's sizes for the item.
        /// </summary>
        public override Task<List<ItemSize>> GetSize(int itemId, enumMeasurementType measurementType)
        {
            var selectedMeasurement = this.measurementTypeResolver(measurementType);
            return selectedMeasurement.GetSize(itemId);
        }

        /// <summary>
        /// Delegates to the pizza measurement service; measurementType is not passed on.
        /// </summary>
        public Task<List<ItemSize>> GetPizzaToppingsSize(int itemId, int toppingsId, enumMeasurementType measurementType)
        {
            return this.pizzaMeasurementService.GetToppingsSize(itemId, toppingsId);
        }

        public async Task<Pizza> GetBySyncId(string syncId)
        {
            var spec = new Domain.Desktop.Specification.PizzaSpecification(syncId);
            return await unitOfWork.pizzaRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Resolves a pizza sync id to a local id, where a stored row wins over the first match in
        /// listNew. The ids in listNew are the ones AddOnSync set before saving. Returns 0 when
        /// neither source has the sync id, or when nothing is stored and listNew is null or empty.
        /// </summary>
        public async Task<int> GetIdOnSync(string syncId, List<Pizza> listNew)
        {

            Pizza item = await GetBySyncId(syncId);
            int itemId = 0;

            if (item != null) //Exisiting Entity
            {
                itemId = item.Id;
            }
            else //Take from new entity list
            {
                if (listNew != null && listNew.Count > 0)
                {
                    item = listNew.Where(x => x.SyncId == syncId).FirstOrDefault();
                    if (item != null)
                    {
                        itemId = item.Id;
                    }
                }
            }

            return itemId;
        }
        /// <summary>
        /// Gives each record a fresh id counting up from the current maximum, or from 0 on an empty
        /// table. For example, with a stored maximum of 7, three records get 8, 9 and 10 in list
        /// order. Their references are then resolved and the batch is added in one call, and the
        /// method returns null when there is nothing to add.
        /// </summary>
        public async Task<List<Pizza>> AddOnSync(List<Pizza> listRecord, List<Item> listNewItem, List<PizzaSize> listNewPizzaSize)
        {
            if (listRecord != null && listRecord.Count > 0)
            {
                var MaxId = await unitOfWork.pizzaRepository.Max(x => x.Id) ?? 0;
                for (int ctr = 0; ctr < listRecord.Count; ctr++)
                {
                    ++MaxId;
                    listRecord[ctr].Id = MaxId;
                    // The list passed here is a List<Item>, so this call resolves to a GetIdOnSync
                    // overload that takes items, not the pizza lookup defined in this class.
                    listRecord[ctr].itemId = await GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                    listRecord[ctr].PizzaSizeId = await pizzaSizeService.GetIdOnSync(listRecord[ctr].PizzaSizeSyncId, listNewPizzaSize);
                }

                await unitOfWork.pizzaRepository.AddRange(listRecord);
                return listRecord;
            }

            return null;
        }

        /// <summary>
        /// Only changes a stored pizza found by the record's sync id, so a record with no stored
        /// match is dropped. A local id is re-resolved only when its matching sync id changed,
        /// since an unchanged sync id keeps the id already resolved. Base price, customizable flag
        /// and active flag are copied when they differ.
        /// </summary>
        public async Task UpdateOnSync(Pizza record, List<Item> listNewItem, List<PizzaSize> listNewPizzaSize)
        {
            if (record != null)
            {
                //Update the existing pizza
                Pizza existigItem = await GetBySyncId(record.SyncId);
                if (existigItem != null)
                {
                    if (existigItem.itemSyncId != record.itemSyncId)
                    {
                        existigItem.itemSyncId = record.itemSyncId;
                        existigItem.itemId = await GetIdOnSync(record.itemSyncId, listNewItem);
                    }

                    if (existigItem.PizzaSizeSyncId != record.PizzaSizeSyncId)
                    {
                        existigItem.PizzaSizeSyncId = record.PizzaSizeSyncId;
                        existigItem.PizzaSizeId = await pizzaSizeService.GetIdOnSync(record.PizzaSizeSyncId, listNewPizzaSize);
                    }

                    if (existigItem.BasePrice != record.BasePrice)
                    {
                        existigItem.BasePrice = record.BasePrice;
                    }

                    if (existigItem.IsCustomizable != record.IsCustomizable)
                    {
                        existigItem.IsCustomizable = record.IsCustomizable;
                    }

                    if (existigItem.IsActive != record.IsActive)
                    {
                        existigItem.IsActive = record.IsActive;
                    }

                    //Update the data
                    unitOfWork.pizzaRepository.Update(existigItem);
                }
            }
        }
    }
}
