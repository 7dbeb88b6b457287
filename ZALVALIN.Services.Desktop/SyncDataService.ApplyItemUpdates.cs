/*
 * Applies batches of synced desktop records through per-kind services: items, prices, four
 * measurement kinds, printers, taxes, modifiers and their choices, pizza sizes, toppings, pizzas
 * and stations. Each Apply method splits its input with GetNewRecords and GetUpdatedRecords, hands
 * the new ones to one AddOnSync call, then sends each updated one to UpdateOnSync, passing lists
 * of newly added parent records. Several methods return a list of new records whose type matches a
 * later method's parameter (Item for listNewItem, PizzaSize for listNewPizzaSize), so a parent
 * kind has to be applied first for its list to exist. Only CommitCloudUpdates calls
 * unitOfWok.Complete, and SetSyncInProgress posts a status request through httpService.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public partial class SyncDataService : ISyncDataService
    {
        /// <summary>
        /// Returns the items produced by itemBaseService.AddOnSync, or null when no record was new;
        /// the add and every update both receive listNewGroup.
        /// </summary>
        public async Task<List<Item>> ApplyItemUpdates(List<Domain.Common.Entities.Desktop.Item> listRecord,
                                                        List<Domain.Common.Entities.Desktop.ItemGroup> listNewGroup)
        {
            // ToList<ISyncEntity>() builds a separate upcast list for each helper, so neither
            // helper gets the other's list; a null listRecord makes ToList throw
            // ArgumentNullException before any service is called.
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());
                        
            // The null check covers GetNewRecords returning null; with zero new records AddOnSync
            // is skipped entirely.
            if (listNew != null && listNew.Count > 0)
            {
            // listNew is replaced by what AddOnSync returns, and that returned list is what the
            // method hands back below.
            listNew = await itemBaseService.AddOnSync(listNew, listNewGroup);
            }
            // Updates run after the add and strictly one at a time, each awaited before the next
            // starts. Example: five records split into two new and three updated give one
            // AddOnSync call with two entries, then three UpdateOnSync calls.
            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await itemBaseService.UpdateOnSync(item, listNewGroup);
                }
            
            if(listNew !=null && listNew.Count > 0)
            {
                // Cast throws InvalidCastException if AddOnSync returned any entry that is not a
                // desktop Item.
                return listNew.Cast<Domain.Common.Entities.Desktop.Item>().ToList();
            }
            // When nothing was added the caller receives null, not an empty list.
            return null;
        }

        /// <summary>
        /// Prices go through the measurement service resolved for the Normal kind; new records are
        /// added in one call and updates one by one, all given listNewItem, and nothing is
        /// returned.
        /// </summary>
        public async Task ApplyItemPriceUpdates(List<Domain.Common.Entities.Desktop.ItemPrice> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            // measurementService is a shared member, not a local: each of the five measurement
            // methods overwrites it with the resolver's pick, so it holds whichever kind the
            // latest call selected.
            measurementService = measurementTypeResolver(enumMeasurementType.Normal);

            // The AddOnSync result is discarded here, so nothing from the add step reaches the
            // caller.
            if (listNew != null && listNew.Count > 0)
                await measurementService.AddOnSync(listNew, listNewItem);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await measurementService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// Same flow as ApplyItemPriceUpdates, with the resolver asked for the Number kind.
        /// </summary>
        public async Task ApplyNumbersItemUpdates(List<Domain.Common.Entities.Desktop.ItemMeasurementTypeNumber> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            // Resolving before the add and the updates makes both steps use the Number service;
            // placed after them, those calls would use whatever kind an earlier call had left in
            // measurementService.
            measurementService = measurementTypeResolver(enumMeasurementType.Number);

            if (listNew != null && listNew.Count > 0)
                await measurementService.AddOnSync(listNew, listNewItem);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await measurementService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// Same flow as ApplyItemPriceUpdates, with the resolver asked for the Size kind.
        /// </summary>
        public async Task ApplySizeItemUpdates(List<Domain.Common.Entities.Desktop.ItemMeasurementTypeSize> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            measurementService = measurementTypeResolver(enumMeasurementType.Size);

            if (listNew != null && listNew.Count > 0)
                await measurementService.AddOnSync(listNew, listNewItem);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await measurementService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// Same flow as ApplyItemPriceUpdates, with the resolver asked for the Scale kind.
        /// </summary>
        public async Task ApplyScaleItemUpdates(List<Domain.Common.Entities.Desktop.ItemMeasurementTypeScale> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            measurementService = measurementTypeResolver(enumMeasurementType.Scale);

            if (listNew != null && listNew.Count > 0)
                await measurementService.AddOnSync(listNew, listNewItem);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await measurementService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// Same flow as ApplyItemPriceUpdates, with the resolver asked for the Weight kind.
        /// </summary>
        public async Task ApplyWeightItemUpdates(List<Domain.Common.Entities.Desktop.ItemMeasurementTypeWeight> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            measurementService = measurementTypeResolver(enumMeasurementType.Weight);

            if (listNew != null && listNew.Count > 0)
                await measurementService.AddOnSync(listNew, listNewItem);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await measurementService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// AddOnSync gets both the new items and the new printers, while each UpdateOnSync call
        /// gets only listNewItem, so listNewPrinter plays no part in updates.
        /// </summary>
        public async Task ApplyItemPrinterUpdates(List<Domain.Common.Entities.Desktop.ItemPrinter> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem,
                                                        List<Domain.Common.Entities.Desktop.Printer> listNewPrinter)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                await itemPrinterService.AddOnSync(listNew, listNewItem, listNewPrinter);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await itemPrinterService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// AddOnSync gets both the new items and the new store taxes, while each UpdateOnSync call
        /// gets only listNewItem, so listNewTax plays no part in updates.
        /// </summary>
        public async Task ApplyItemTaxUpdates(List<Domain.Common.Entities.Desktop.ItemTax> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem,
                                                        List<Domain.Common.Entities.Desktop.StoreTax> listNewTax)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                await itemTaxService.AddOnSync(listNew, listNewItem, listNewTax);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await itemTaxService.UpdateOnSync(item, listNewItem);
                }
        }

        /// <summary>
        /// Returns modifier records when any were new, or null otherwise; the add and every update
        /// receive listNewItem.
        /// </summary>
        public async Task<List<ItemModifier>> ApplyItemModifiersUpdates(List<Domain.Common.Entities.Desktop.ItemModifier> listRecord,
                                                        List<Domain.Common.Entities.Desktop.Item> listNewItem)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
            {
               List<Domain.Common.Entities.ISyncEntity> lisNew = await modifierService.AddOnSync(listNew, listNewItem);
            }
                
            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await modifierService.UpdateOnSync(item, listNewItem);
                }

            // The returned list comes from listNew as GetNewRecords built it at the top of the
            // method, so its entries are the input records that were selected as new.
            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.ItemModifier>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Takes the ItemModifier list type that ApplyItemModifiersUpdates returns, passes it to
        /// the add and each update, and returns nothing.
        /// </summary>
        public async Task ApplyItemModifierChoicesUpdates(List<Domain.Common.Entities.Desktop.ItemModifierChoice> listRecord,
                                                        List<Domain.Common.Entities.Desktop.ItemModifier> listNewModifier)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                await modifierChoiceService.AddOnSync(listNew, listNewModifier);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await modifierChoiceService.UpdateOnSync(item, listNewModifier);
                }
        }

        /// <summary>
        /// Pizza sizes need no parent list; the split results are cast to PizzaSize right away
        /// because pizzaSizeService takes typed lists.
        /// </summary>
        public async Task<List<PizzaSize>> ApplyPizzaSizesUpdates(List<Domain.Common.Entities.Desktop.PizzaSize> listRecord)
        {
            // The ?. operators turn a null from GetNewRecords into a null listNew instead of
            // throwing; Cast still throws if any entry is not a PizzaSize.
            List<PizzaSize> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.PizzaSize>()?.ToList();
            List<PizzaSize> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.PizzaSize>()?.ToList();

            // listNew is replaced by the service result, which is what the method returns.
            if (listNew != null && listNew.Count > 0)
                listNew = await pizzaSizeService.AddOnSync(listNew);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await pizzaSizeService.UpdateOnSync(item);
                }

            if (listNew != null && listNew.Count > 0)
            {
                // listNew already holds PizzaSize entries, so this Cast and ToList only yield a
                // new list over the same entries.
                return listNew.Cast<Domain.Common.Entities.Desktop.PizzaSize>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Passes listNewPizzaSize to the add and every update, and returns the added toppings
        /// sizes or null.
        /// </summary>
        public async Task<List<ToppingsSize>> ApplyToppingsSizeUpdates(List<Domain.Common.Entities.Desktop.ToppingsSize> listRecord,
                                                                        List<PizzaSize> listNewPizzaSize)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                listNew = await toppingsSizeService.AddOnSync(listNew, listNewPizzaSize);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await toppingsSizeService.UpdateOnSync(item, listNewPizzaSize);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.ToppingsSize>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Same typed flow as ApplyPizzaSizesUpdates with no parent list; the result type matches
        /// the listNewToppingsGroup parameter of ApplyToppingsUpdates.
        /// </summary>
        public async Task<List<ToppingsGroup>> ApplyToppingsGroupUpdates(List<Domain.Common.Entities.Desktop.ToppingsGroup> listRecord)
        {
            List<ToppingsGroup> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.ToppingsGroup>()?.ToList();
            List<ToppingsGroup> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.ToppingsGroup>()?.ToList();

            if (listNew != null && listNew.Count > 0)
                listNew = await toppingsGroupService.AddOnSync(listNew);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await toppingsGroupService.UpdateOnSync(item);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.ToppingsGroup>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Passes listNewToppingsGroup to the add and each update; the returned Toppings list
        /// matches the listNewToppings parameter of ApplyToppingsDetailUpdates.
        /// </summary>
        public async Task<List<Toppings>> ApplyToppingsUpdates(List<Domain.Common.Entities.Desktop.Toppings> listRecord,
                                                    List<Domain.Common.Entities.Desktop.ToppingsGroup> listNewToppingsGroup)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                listNew = await toppingsService.AddOnSync(listNew, listNewToppingsGroup);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await toppingsService.UpdateOnSync(item, listNewToppingsGroup);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.Toppings>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Detail records take three parent lists, toppings, toppings sizes and pizza sizes, all
        /// handed to both the add and every update; the result type matches the
        /// listNewToppingDetails parameter of ApplyPizzaToppingsUpdates.
        /// </summary>
        public async Task<List<ToppingsDetail>> ApplyToppingsDetailUpdates(List<Domain.Common.Entities.Desktop.ToppingsDetail> listRecord,
                                                    List<Domain.Common.Entities.Desktop.Toppings> listNewToppings,
                                                    List<Domain.Common.Entities.Desktop.ToppingsSize> listNewToppingsSize,
                                                    List<Domain.Common.Entities.Desktop.PizzaSize> listNewPizzaSize)
        {
            List<ISyncEntity> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>());
            List<ISyncEntity> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>());

            if (listNew != null && listNew.Count > 0)
                listNew = await toppingsDetailService.AddOnSync(listNew, listNewToppings, listNewToppingsSize, listNewPizzaSize);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await toppingsDetailService.UpdateOnSync(item, listNewToppings, listNewToppingsSize, listNewPizzaSize);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.ToppingsDetail>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Pizzas take items and pizza sizes; both lists go to the add and to each update, and the
        /// typed service result replaces listNew before being returned.
        /// </summary>
        public async Task<List<Domain.Common.Entities.Desktop.Pizza>> ApplyPizzasUpdates(List<Domain.Common.Entities.Desktop.Pizza> listRecord, 
                                                                                         List<Domain.Common.Entities.Desktop.Item> listNewItem,
                                                                                         List<Domain.Common.Entities.Desktop.PizzaSize> listNewPizzaSize)
        {
            List<Pizza> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.Pizza>()?.ToList();
            List<Pizza> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.Pizza>()?.ToList();

            if (listNew != null && listNew.Count > 0)
                listNew = await pizzaItemService.AddOnSync(listNew, listNewItem, listNewPizzaSize);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await pizzaItemService.UpdateOnSync(item, listNewItem, listNewPizzaSize);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew.Cast<Domain.Common.Entities.Desktop.Pizza>().ToList();
            }
            return null;
        }

        /// <summary>
        /// Pizza toppings take items and toppings details; the method returns the service's list or
        /// null.
        /// </summary>
        public async Task<List<PizzaToppings>> ApplyPizzaToppingsUpdates(List<Domain.Common.Entities.Desktop.PizzaToppings> listRecord,
                                                                            List<Domain.Common.Entities.Desktop.Item> listNewItem,
                                                                            List<Domain.Common.Entities.Desktop.ToppingsDetail> listNewToppingDetails)
        {
            List<PizzaToppings> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.PizzaToppings>()?.ToList();
            List<PizzaToppings> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.PizzaToppings>()?.ToList();

            if (listNew != null && listNew.Count > 0)
                listNew = await pizzaToppingsService.AddOnSync(listNew, listNewItem, listNewToppingDetails);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await pizzaToppingsService.UpdateOnSync(item, listNewItem, listNewToppingDetails);
                }

            if (listNew != null && listNew.Count > 0)
            {
                // listNew is already a List<PizzaToppings>, so it is returned without another
                // Cast.
                return listNew;
            }
            return null;
        }

        /// <summary>
        /// Stations take no parent list and return the added stations or null.
        /// </summary>
        public async Task<List<Station>> ApplyStationUpdates(List<Domain.Common.Entities.Desktop.Station> listRecord)
        {
            List<Station> listNew = GetNewRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.Station>()?.ToList();
            List<Station> listUpdated = GetUpdatedRecords(listRecord.ToList<ISyncEntity>())?.Cast<Domain.Common.Entities.Desktop.Station>()?.ToList();

            if (listNew != null && listNew.Count > 0)
                listNew = await stationService.AddOnSync(listNew);

            if (listUpdated.Count > 0)
                foreach (var item in listUpdated)
                {
                    await stationService.UpdateOnSync(item);
                }

            if (listNew != null && listNew.Count > 0)
            {
                return listNew;
            }
            return null;
        }

        /// <summary>
        /// The Complete task is returned without await, so any failure from it appears when the
        /// caller awaits this method.
        /// </summary>
        public Task CommitCloudUpdates()
        {
            return unitOfWok.Complete();
        }

        /// <summary>
        /// Builds request headers from StoreSyncId and Identity and posts to the
        /// SyncData/SetSyncInProgress route, returning the RequestResponse task without awaiting
        /// it.
        /// </summary>
        public Task<RequestResponse> SetSyncInProgress(string StoreSyncId, string Identity, string staffAccessId)
        {
            var header = new Dictionary<string, string>();
            // The dictionary is passed by ref, so SetClientModuleHeader may fill it or replace it
            // with another instance; the post uses whatever header holds afterward.
            httpService.SetClientModuleHeader(ref header, StoreSyncId, Identity);
            // staffAccessId goes as the first argument and an empty string as the last.
            return httpService.PostItemAsync<RequestResponse, string>(staffAccessId, header, "SyncData/SetSyncInProgress", "");
        }
    }
}
