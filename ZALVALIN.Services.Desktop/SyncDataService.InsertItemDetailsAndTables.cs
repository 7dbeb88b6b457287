/*
 * Stores synced catalogue and dine-in records in local repositories, and downloads image files.
 * Each Insert method sets foreign-key Ids on incoming rows by matching their SyncId fields against
 * lists from earlier inserts. It then passes most lists through GenerateIdentityColumnValue,
 * stores the result with AddRange on the matching unitOfWok repository, and returns it. Lookup
 * lists are read for their Id values, so a parent list has to be inserted before the children that
 * resolve against it: items and store taxes before item taxes, printers before item printers, and
 * modifiers before modifier choices. The download methods pass each ImageDownload to
 * downloadService, either one at a time or all together.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Enums;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using Newtonsoft.Json;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using System.Text.Json.Serialization;
using System.Text.Json;
using Station = ZALVALIN.Domain.Common.Entities.Desktop.Station;
using Item = ZALVALIN.Domain.Common.Entities.Desktop.Item;
using ItemModifier = ZALVALIN.Domain.Common.Entities.Desktop.ItemModifier;
using ZALVALIN.Domain.Common.Interfaces;
using System.Security.Cryptography;
using SQLite;

namespace ZALVALIN.Services.Desktop
{
    public partial class SyncDataService : ISyncDataService
    {
        /// <summary>
        /// Copies local Ids onto item-tax rows: itemSyncId is matched to Item.SyncId to set itemId,
        /// and taxSyncId is matched to StoreTax.SyncId to set taxId.
        /// </summary>
        private async Task<List<ItemTax>> InsertItemTaxes(List<ItemTax> itemList, List<Item>? listItem, List<StoreTax>? listStoreTax)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    // Rows are matched one by one. If two items share a SyncId, FirstOrDefault
                    // takes the first one. A row with no match keeps the itemId it arrived with.
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                        // This lookup sits inside the listItem branch, so taxId is resolved only
                        // when listItem is non-empty. A null or empty listStoreTax leaves every
                        // taxId unchanged.
                        if (listStoreTax != null && listStoreTax.Count > 0)
                        {
                            var itemTax = listStoreTax.Where(x => x.SyncId == itemList[ctr].taxSyncId).FirstOrDefault();
                            if (itemTax != null)
                            {
                                itemList[ctr].taxId = itemTax.Id;
                            }
                        }
                    }
                }
                // The list returned by GenerateIdentityColumnValue replaces the input. That
                // returned list is the one stored and handed back to the caller.
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemTaxRepository.AddRange(itemList);
                return itemList;
            }
            // A null or empty input stores nothing and yields null instead of an empty list.
            return null;
        }
        /// <summary>
        /// Printers need no lookups. The returned list has the shape InsertItemPrinters expects for
        /// its listPrinter argument.
        /// </summary>
        private async Task<List<Printer>> InsertPrinters(List<Printer> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.printerRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Runs two independent passes, one setting itemId from itemSyncId and one setting
        /// printerId from printerSyncId. When a lookup list is null or empty, its pass is skipped
        /// and that field keeps its incoming value.
        /// </summary>
        private async Task<List<ItemPrinter>> InsertItemPrinters(List<ItemPrinter> itemList, List<Printer> listPrinter, List<Item> listItem)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                if (listPrinter != null && listPrinter.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var printer = listPrinter.Where(x => x.SyncId == itemList[ctr].printerSyncId).FirstOrDefault();
                        if (printer != null)
                        {
                            itemList[ctr].printerId = printer.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemPrinterRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Sets itemId on each price row whose itemSyncId matches an Item.SyncId, then generates
        /// identity values and stores the rows.
        /// </summary>
        private async Task<List<ItemPrice>> InsertItemPrices(List<ItemPrice> itemList, List<Item>? listItem)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemPriceRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// For each schedule whose item is found, sets itemId and also SizeId, which comes from the
        /// measurement list that matches the item's measurement type. Rows with no matching item
        /// keep both fields unchanged.
        /// </summary>
        private async Task<List<ItemPriceSchedule>> InsertItemPriceSchedules(List<ItemPriceSchedule> itemList, List<Item>? listItem,
                                                                             List<ItemMeasurementTypeNumber>? listMTNumber,
                                                                             List<ItemMeasurementTypeScale>? listMTScale,
                                                                             List<ItemMeasurementTypeSize>? listMTSize,
                                                                             List<ItemMeasurementTypeWeight>? listMTWeight)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                            // SizeId is overwritten even when GetItemMeasurementId finds nothing,
                            // so a schedule for a found item with no matching active measurement
                            // ends up with a null SizeId.
                            itemList[ctr].SizeId = GetItemMeasurementId(item.SyncId, item.measurementTypeId, itemList[ctr].measurementTypeSyncId, listMTNumber, listMTScale, listMTSize, listMTWeight);
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemPriceSchedulesRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Chooses one of the four measurement lists by the item's measurementTypeId and returns
        /// the Id of the first entry that belongs to the item and matches measurementTypeSyncId.
        /// For example, an item of type Scale is looked up only in listMTScale; a matching Number
        /// entry would be ignored. The result is null for an unknown type, a null or empty chosen
        /// list, or no match.
        /// </summary>
        private int? GetItemMeasurementId(string itemSyncId, int measurementTypeId, string measurementTypeSyncId, List<ItemMeasurementTypeNumber>? listMTNumber,
                                                                             List<ItemMeasurementTypeScale>? listMTScale,
                                                                             List<ItemMeasurementTypeSize>? listMTSize,
                                                                             List<ItemMeasurementTypeWeight>? listMTWeight)
        {
            if (measurementTypeId == (int)enumMeasurementType.Number)
            {
                if (listMTNumber != null && listMTNumber.Count > 0)
                {
                    // An entry must satisfy all three conditions: the same itemSyncId, the same
                    // SyncId and IsActive. Inactive entries are never returned.
                    var mTNumber = listMTNumber.Where(x => x.itemSyncId.Equals(itemSyncId) && x.SyncId == measurementTypeSyncId && x.IsActive).FirstOrDefault();
                    return mTNumber?.Id;
                }
                else
                {
                    return null;
                }
            }
            else if (measurementTypeId == (int)enumMeasurementType.Scale)
            {
                if (listMTScale != null && listMTScale.Count > 0)
                {
                    var mtSize = listMTScale.Where(x => x.itemSyncId.Equals(itemSyncId) && x.SyncId == measurementTypeSyncId && x.IsActive).FirstOrDefault();
                    return mtSize?.Id; ;
                }
                else
                {
                    return null;
                }
            }
            else if (measurementTypeId == (int)enumMeasurementType.Size)
            {
                if (listMTSize != null && listMTSize.Count > 0)
                {
                    var mtSize = listMTSize.Where(x => x.itemSyncId.Equals(itemSyncId) && x.SyncId == measurementTypeSyncId && x.IsActive).FirstOrDefault();
                    return mtSize?.Id;
                }
                else
                {
                    return null;
                }
            }
            else if (measurementTypeId == (int)enumMeasurementType.Weight)
            {
                if (listMTWeight != null && listMTWeight.Count > 0)
                {
                    var mtSize = listMTWeight.Where(x => x.itemSyncId.Equals(itemSyncId) && x.SyncId == measurementTypeSyncId && x.IsActive).FirstOrDefault();
                    return mtSize?.Id;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Sets itemId on each modifier from its itemSyncId. The returned list is the listModifier
        /// input that InsertItemModifiersChoices reads Ids from.
        /// </summary>
        private async Task<List<ItemModifier>> InsertItemModifiers(List<ItemModifier> itemList, List<Item>? listItem)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemModifierRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Links each choice to its modifier by matching modifierSyncId against ItemModifier.SyncId
        /// and copying that modifier's Id into modifierId.
        /// </summary>
        private async Task<List<ItemModifierChoice>> InsertItemModifiersChoices(List<ItemModifierChoice> itemList, List<ItemModifier>? listModifier)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listModifier != null && listModifier.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var modifier = listModifier.Where(x => x.SyncId == itemList[ctr].modifierSyncId).FirstOrDefault();
                        if (modifier != null)
                        {
                            itemList[ctr].modifierId = modifier.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.itemModifierChoiceRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Resolves itemId for each combo from itemSyncId in the same way as the other item-linked
        /// inserts.
        /// </summary>
        private async Task<List<Combo>> InsertCombos(List<Combo> itemList, List<Item>? listItem)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listItem != null && listItem.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item != null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.comboRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Matches each drawer's AccessSyncId against StaffAccess.SyncId and copies that record's
        /// Id into AccessId. An unmatched drawer keeps its incoming AccessId.
        /// </summary>
        private async Task<List<CashDrawer>> InsertCashDrawers(List<CashDrawer> itemList, List<StaffAccess>? listStaffAccess)
        {
            if (itemList != null && itemList.Count > 0)
            {
                if (listStaffAccess != null && listStaffAccess.Count > 0)
                {
                    for (int ctr = 0; ctr < itemList.Count; ctr++)
                    {
                        var staffAccess = listStaffAccess.Where(x => x.SyncId == itemList[ctr].AccessSyncId).FirstOrDefault();
                        if (staffAccess != null)
                        {
                            itemList[ctr].AccessId = staffAccess.Id;
                        }
                    }
                }
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.cashDrawerRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Returns whatever SingleOrDefault on the station repository yields; null means no station
        /// is stored.
        /// </summary>
        public async Task<Station?> GetActivatedStation()
        {
            var station = await unitOfWok.stationRepository.SingleOrDefault();
            return station;
        }
        /// <summary>
        /// Downloads images one after another using access_token. Because each call is awaited in
        /// turn, an exception stops the remaining downloads. A null fileName is sent as an empty
        /// string.
        /// </summary>
        public async Task DownloadImages(string storeId, List<ImageDownload> imagePlayload, string downloadLocation)
        {
            foreach (ImageDownload image in imagePlayload)
            {
                await downloadService.DownloadFile(storeId, downloadLocation, image.url, image.fileName ?? "", access_token);
            }
        }
        /// <summary>
        /// Skips images whose file already exists in downloadLocation, then downloads the rest at
        /// the same time. This overload also passes ModuelId through to downloadService.
        /// </summary>
        public async ValueTask DownloadImages(string storeId, string ModuelId, List<ImageDownload> imagePlayload, string downloadLocation)
        {
            List<ImageDownload> imagePlayloadNotExists = new List<ImageDownload>();
            foreach (ImageDownload image in imagePlayload)
            {
                // The path checked is built the same way as the name sent to the download, so a
                // file saved by an earlier run is not fetched again.
                if (!System.IO.File.Exists(System.IO.Path.Combine(downloadLocation, image.fileName ?? "")))
                {
                    imagePlayloadNotExists.Add(image);
                }
            }
            if (imagePlayloadNotExists.Count > 0)
            {
                // Passes String.Empty in the position where the other overloads pass access_token.
                var downloadTasks = imagePlayloadNotExists.Select(image => downloadService.DownloadFile(storeId, ModuelId, downloadLocation, image.url, image.fileName ?? "", String.Empty));
                // All downloads run concurrently. If any of them fails, the await rethrows once
                // every task has finished.
                await Task.WhenAll(downloadTasks);
            }
        }

        /// <summary>
        /// Not async: returns the combined task without awaiting it, and fileName is passed on
        /// unchanged, which may be null. The downloads start when Task.WhenAll enumerates the
        /// Select.
        /// </summary>
        public Task DownloadImagesAsyc(string storeId, List<ImageDownload> imagePlayload, string downloadLocation)
        {
            var x = imagePlayload.Select(image => downloadService.DownloadFile(storeId, downloadLocation, image.url, image.fileName, access_token));
            return Task.WhenAll(x);
        }

        /// <summary>
        /// Generates identity values for table groups and stores them. Null is returned for null or
        /// empty input.
        /// </summary>
        private async Task<List<DineInTableGroup>> InsertDineInTableGroups(List<DineInTableGroup> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.dineInTableGroupRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Handles table features the same way as table groups, through the dine-in feature
        /// repository.
        /// </summary>
        private async Task<List<Feature>> InsertDineInTableFeatures(List<Feature> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.dineInTableFeatureRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Stores shapes as given, with no GenerateIdentityColumnValue step, so their Ids are the
        /// ones they arrived with.
        /// </summary>
        private async Task<List<Shape>> InsertDineInTableShapes(List<Shape> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                await unitOfWok.dineInTableShapeRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Like shapes, sides are stored with the Ids they arrived with.
        /// </summary>
        private async Task<List<Side>> InsertDineInTableSides(List<Side> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                await unitOfWok.dineInTableSideRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
        /// <summary>
        /// Generates identity values for shape-side mapping rows and stores them. No SyncId lookups
        /// are done, so any shape or side references must already be set on the rows.
        /// </summary>
        private async Task<List<ShapeSide>> InsertDineInTableShapeSideMapping(List<ShapeSide> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue(itemList);
                await unitOfWok.dineInTableShapeSideMappingRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }
    }
}
