/*
 * Measurement service for pizzas, where each Pizza row links an item to a pizza size and carries a
 * base price. Size lists come either from Pizza rows for an item or from toppings-size rows for a
 * topping and pizza size. Each list is mapped to ItemSize through a mapper chosen by MapperType
 * and stored in the shared mapperService field. Pricing prefers an active schedule for the item
 * and size, then the Pizza row's BasePrice. Sync resolves both the item id and the pizza size id
 * from sync ids before inserting or updating.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Services.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Services.Desktop
{
    public partial class MTPizzaService : MTBaseService, IMeasurementService, IPizzaMeasurementService
    {
        public MTPizzaService(IUnitOfWorkDesktop unitOfWork, Func<MapperType, IMapperService> dtoMapperResolver, ItemBaseService itemBaseService) 
            : base(unitOfWork, itemBaseService, dtoMapperResolver)
        {
        }

        /// <summary>
        /// Picks the pizza-size mapper before the query, so the projection fits Pizza rows.
        /// </summary>
        public Task<List<ItemSize>> GetSize(int itemId)
        {
            mapperService = dtoMapperResolver(MapperType.PizzaSizeMapper);
            var t = new PizzaSizeSpecification(itemId);
            return unitOfWork.pizzaRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }
        /// <summary>
        /// Overwrites mapperService with the toppings-size mapper, so the field keeps whichever
        /// mapper was set last. Results are toppings-size rows filtered by both topping id and
        /// pizza size id.
        /// </summary>
        public Task<List<ItemSize>> GetToppingsSize(int toppingsId, int pizzaSizeId)
        {
            mapperService = dtoMapperResolver(MapperType.PizzaToppingsSizeMapper);
            var t = new PizzaToppingsSizeSpecification(toppingsId, pizzaSizeId);
            return unitOfWork.toppingsSizeRepository.Find<ItemSize>(mapperService.Map(), null, t);
        }

        /// <summary>
        /// The fallback reads BasePrice directly, while a schedule price still goes through .Value.
        /// Returns 0.00 when sizeId is missing and no schedule matches. It also returns 0.00 when
        /// no Pizza row exists for (itemId, sizeId).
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
                var spec = new MenuItemPizzaUnitPriceSpecification(itemId, sizeId.Value);
                var price = await unitOfWork.pizzaRepository.FirstOrDefault(spec);
                if (price is not null)
                {
                    unitPrice = price.BasePrice;
                }
            }
            else unitPrice = listPriceSchedule.First().unitPrice.Value;
            return unitPrice;
        }

        /// <summary>
        /// Finds a stored Pizza by its sync id, for UpdateOnSync.
        /// </summary>
        private Task<Pizza?> GetBySyncId(string syncId)
        {
            var t = new PizzaSpecification(syncId);
            return unitOfWork.pizzaRepository.FirstOrDefault(t);
        }

        /// <summary>
        /// Looks up the master pizza size by its sync id and returns 0 when none is found. An
        /// unknown size sync id therefore sets PizzaSizeId to 0 instead of throwing.
        /// </summary>
        private async Task<int> GetPizzaSizeIdOnSync(string pizzaSizeSyncId)
        {
            PizzaSize? pizzaSize = await unitOfWork.pizzaSizeRepository.FirstOrDefault(new MasterPizzaSizeSpecification(pizzaSizeSyncId));
            return pizzaSize?.Id ?? 0;
        }

        /// <summary>
        /// For each Pizza, assigns the next id after the stored maximum, then resolves itemId from
        /// listNewItem and PizzaSizeId from the pizza size table. For example, a maximum of 3 and
        /// two pizzas give ids 4 and 5. The sizes must already be stored, since
        /// GetPizzaSizeIdOnSync reads only the repository.
        /// </summary>
        public async Task AddOnSync(List<ISyncEntity> listItem, List<Item> listNewItem)
        {
            if (listItem != null && listItem.Count > 0)
            {
                var listRecord = listItem.Cast<Pizza>().ToList();
                if (listRecord != null && listRecord.Count > 0)
                {
                    // The ?? 0 makes numbering start at 1 when the pizza table is empty.
                    int MaxId = await unitOfWork.pizzaRepository.Max(x => x.Id) ?? 0;
                    for (int ctr = 0; ctr < listRecord.Count; ctr++)
                    {
                        MaxId++;
                        listRecord[ctr].Id = MaxId;
                        listRecord[ctr].itemId = await itemBaseService.GetIdOnSync(listRecord[ctr].itemSyncId, listNewItem);
                        listRecord[ctr].PizzaSizeId = await GetPizzaSizeIdOnSync(listRecord[ctr].PizzaSizeSyncId);
                    }
                    await unitOfWork.pizzaRepository.AddRange(listRecord);
                }
            }
        }

        /// <summary>
        /// Re-resolves itemId and PizzaSizeId only when their sync ids changed. It then copies
        /// BasePrice, IsCustomizable and IsActive when they differ. Null, non-Pizza or unmatched
        /// input is skipped.
        /// </summary>
        public async Task UpdateOnSync(ISyncEntity item, List<Item> listItem)
        {
            if (item is not null)
            {
                Pizza? record = item as Pizza;
                if (record is not null)
                {
                    Pizza? existigItem = await GetBySyncId(record!.SyncId);
                    if (existigItem is not null)
                    {
                        if (existigItem.itemSyncId != record!.itemSyncId)
                        {
                            existigItem.itemSyncId = record!.itemSyncId;
                            existigItem.itemId = await itemBaseService.GetIdOnSync(record!.itemSyncId, listItem);
                        }
                        if (existigItem.PizzaSizeSyncId != record.PizzaSizeSyncId)
                        {
                            existigItem.PizzaSizeSyncId = record.PizzaSizeSyncId;
                            existigItem.PizzaSizeId = await GetPizzaSizeIdOnSync(record.PizzaSizeSyncId);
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
                        // Runs on any SyncId match, even with no field changed.
                        unitOfWork.pizzaRepository.Update(existigItem);
                    }
                }
            }
        }
    }
}
