/*
 * Downloads a store's master data from the cloud, writes it into the local desktop database, and
 * tracks sync state for orders and station identity. GetMasterData gets the cloud payload through
 * SetupStationData. SaveMasterData then inserts that payload table by table, parents before
 * children. Each list gets fresh local Ids, and each child gets its parent's local Id by matching
 * sync IDs, all before a single Complete call on the unit of work. The order methods load orders
 * with OrderDetailSpecification, mark them synced with a SyncLog row, and report whether unsynced
 * orders remain for a cashier.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.DataAccess.SQLiteNet;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Newtonsoft.Json;
using StaffAccess = ZALVALIN.Domain.Common.Entities.Desktop.StaffAccess;

namespace ZALVALIN.Services.Desktop
{
    public partial class SyncDataService : ISyncDataService
    {
        #region Properties

        private string access_token = string.Empty;
        private readonly IHttpClientService httpService;
        /// <summary>
        /// Unit of work that exposes the repositories used here; each write method in this class
        /// ends with a call to its Complete.
        /// </summary>
        private readonly IUnitOfWorkDesktop unitOfWok;
        private readonly ILocalDatabaseService localDbService;
        private readonly ICustomerInfoService customerInfoService;
        private readonly ISqlQueryService sqlQueryService;
        private readonly IHelperService helperService;
        private readonly IClockInService clockInService;
        private readonly IAccountService accountService;
        private readonly IDownloadService downloadService;
        /// <summary>
        /// Resolver delegate keyed by enumMeasurementType, so the measurement service is chosen per
        /// measurement type rather than injected as one instance.
        /// </summary>
        private protected readonly Func<enumMeasurementType, IMeasurementService> measurementTypeResolver;
        /// <summary>
        /// Not readonly, unlike the other service fields, so it can be reassigned after
        /// construction.
        /// </summary>
        private IMeasurementService measurementService;
        private readonly IMenuGroupService menuGroupService;
        private readonly IItemBaseService itemBaseService;
        private readonly IPrinterService printerService;
        private readonly IItemPrinterService itemPrinterService;
        private readonly ITaxService taxService;
        private readonly IItemTaxService itemTaxService;
        private readonly IStoreService storeService;
        private readonly IDiscountService discountService;
        private readonly ITableMasterService tableMasterService;
        private readonly ITableGroupService tableGroupService;
        private readonly ITableFeatureService tableFeatureService;
        private readonly ITableService tableService;
        private readonly IItemModifierService modifierService;
        private readonly IItemModifierChoiceService modifierChoiceService;
        private readonly IPizzaSizeService pizzaSizeService;
        private readonly IToppingsSizeService toppingsSizeService;
        private readonly IToppingsGroupService toppingsGroupService;
        private readonly IToppingsService toppingsService;
        private readonly IToppingsDetailService toppingsDetailService;
        private readonly IPizzaItemService pizzaItemService;
        private readonly IPizzaToppingsService pizzaToppingsService;
        private readonly IStationService stationService;

        #endregion

        /// <summary>
        /// Only stores each injected dependency in its field; no calls are made here, so building
        /// the service touches neither the database nor the network.
        /// </summary>
        public SyncDataService(IHttpClientService httpService, IUnitOfWorkDesktop unitOfWok, ICustomerInfoService customerInfoService, ILocalDatabaseService localDbService,
            ISqlQueryService sqlQueryService, IHelperService helperService, IClockInService clockInService, IAccountService accountService, IDownloadService downloadService,
            Func<enumMeasurementType, IMeasurementService> measurementTypeResolver, IItemBaseService itemBaseService, IMenuGroupService menuGroupService, IItemPrinterService itemPrinterService, ITaxService taxService,
            IItemTaxService itemTaxService, IPrinterService printerService, IStoreService storeService, IDiscountService discountService, ITableMasterService tableMasterService,
            ITableGroupService tableGroupService, ITableFeatureService tableFeatureService, ITableService tableService, IItemModifierService modifierService, IItemModifierChoiceService modifierChoiceService, IPizzaSizeService pizzaSizeService,
            IToppingsSizeService toppingsSizeService, IToppingsGroupService toppingsGroupService, IToppingsService toppingsService, IToppingsDetailService toppingsDetailService,
            IPizzaItemService pizzaItemService, IPizzaToppingsService pizzaToppingsService, IStationService stationService)
        {
            this.httpService = httpService;
            this.unitOfWok = unitOfWok;
            this.customerInfoService = customerInfoService;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.helperService = helperService;
            this.clockInService = clockInService;
            this.accountService = accountService;
            this.downloadService = downloadService;
            this.measurementTypeResolver = measurementTypeResolver;
            this.itemBaseService = itemBaseService;
            this.menuGroupService = menuGroupService;
            this.itemPrinterService = itemPrinterService;
            this.taxService = taxService;
            this.itemTaxService = itemTaxService;
            this.printerService = printerService;
            this.storeService = storeService;
            this.discountService = discountService;
            this.tableMasterService = tableMasterService;
            this.tableGroupService = tableGroupService;
            this.tableFeatureService = tableFeatureService;
            this.tableService = tableService;
            this.modifierService = modifierService;
            this.modifierChoiceService = modifierChoiceService;
            this.pizzaSizeService = pizzaSizeService;
            this.toppingsSizeService = toppingsSizeService;
            this.toppingsGroupService = toppingsGroupService;
            this.toppingsService = toppingsService;
            this.toppingsDetailService = toppingsDetailService;
            this.pizzaItemService = pizzaItemService;
            this.pizzaToppingsService = pizzaToppingsService;
            this.stationService = stationService;
        }

        #region Master Methods

        /// <summary>
        /// Wraps SetupStationData so that callers always get a response object back instead of an
        /// exception.
        /// </summary>
        public async Task<RequestResponse<CloudData>> GetMasterData(string storeId, string token)
        {
            RequestResponse<CloudData> response = new RequestResponse<CloudData>();
            // If SetupStationData throws, the assignment never happens, so the freshly created
            // empty response is returned with only its message set, for example "GetMasterData
            // Service Error: timeout".
            try
            {
                response = await SetupStationData(storeId, token);
            }
            catch (Exception ex)
            {
                response.message = $"GetMasterData Service Error: {ex.Message}";
            }
            return response;
        }

        /// <summary>
        /// Marks one order as synced and writes a matching SyncLog entry, saving both in one
        /// Complete call; an unknown orderId does nothing and saves nothing.
        /// </summary>
        public async Task AddSyncLog(int orderId)
        {
            ISpecification<Order> spec = new OrderDetailSpecification(orderId, null);
            Order order = await unitOfWok.orderRepository.SingleOrDefault(spec);
            if (order is not null)
            {
                order.IsSynced = true;
                order.IsManualSync = false;
                order.SyncDate = DateTime.Now;
                // The try count goes up on every call, even on a success path, so it counts sync
                // attempts recorded here rather than failures.
                order.SyncTryCount += 1;
                unitOfWok.orderRepository.Update(order);

                // The log row repeats the automatic, non-manual flags set on the order so the two
                // records agree.
                SyncLog log = new SyncLog();
                log.OrderId = orderId;
                log.IsManualSync = false;
                log.IsActive = true;
                log.SyncDate = DateTime.Now;
                await unitOfWok.syncLogRepository.Add(log);

                // A single Complete covers both the order update and the new log row.
                await unitOfWok.Complete();
            }
        }

        /// <summary>
        /// Forwards the settled order's request to SummarySyncDataToCloud and returns its response
        /// unchanged.
        /// </summary>
        public async Task<RequestResponse> SyncCloudOnSettleOrder(SyncOrderRequest syncOrderRequest)
        { 
            RequestResponse response = await SummarySyncDataToCloud(syncOrderRequest);
            return response;
        }

        /// <summary>
        /// Matches the local station by its cloud SyncId and stores the device and server identity
        /// sent by the activation request; returns null when no station has that SyncId.
        /// </summary>
        public async Task<ModuleStation> UpdateStationIdentity(ActivateStoreStationRequest station)
        {
            ISpecification<Station> spec = new BaseSpecifcation<Station>(x => x.SyncId == station.StationSyncId);
            Station _station = await unitOfWok.stationRepository.FirstOrDefault(spec);
            if (_station is not null)
            {
                // The returned id and StoreId are read from the stored station, since the request
                // carries only the sync ID and the network identity.
                ModuleStation moduleStation = new ModuleStation()
                {
                    id = _station.Id,
                    StoreId = _station.StoreId,
                };
                // These four fields are the only ones overwritten; the station's other columns
                // keep their stored values.
                _station.UDID = station.UDID;
                _station.ServerUDID = station.ServerUDID;
                _station.IP = station.IP;
                _station.serverIP = station.ServerIP;
                unitOfWok.stationRepository.Update(_station);
                await unitOfWok.Complete();
                return moduleStation;
            }
            return null;
        }

        /// <summary>
        /// Builds a ClientData from two independent lookups; each part is filled only when its
        /// lookup finds something, so a missing customer record still yields the order, and the
        /// reverse.
        /// </summary>
        public async Task<ClientData> GetOrderDetails(int orderId)
        {
            ClientData data = new ClientData();

            OrderDeliveryInfo orderDeliveryInfo = await customerInfoService.GetOrderCustomerInfo(orderId);
            if (orderDeliveryInfo is not null)
            {
                data.customerInfo = orderDeliveryInfo.CustomerInfo;
                data.customerDeliveryAddress = orderDeliveryInfo.CustomerDeliveryAddress;
            }

            Order order = await GetOrder(orderId);
            if (order is not null)
            {
                data.order = order;
            }
                
            return data;
        }

        /// <summary>
        /// Loads the order through OrderDetailSpecification with no second argument, the same
        /// specification AddSyncLog uses, but takes the first match.
        /// </summary>
        public async Task<Order> GetOrder(int orderId)
        {
            ISpecification<Order> spec = new OrderDetailSpecification(orderId, null);
            return await unitOfWok.orderRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Chooses the scope of the unsynced-order count by cashier state: with an open store it
        /// uses the GetOrderNotSyncCount overload without a staff filter, otherwise the overload
        /// scoped to staffAccessId.
        /// </summary>
        public async Task<bool> HasUnSyncedOrders(int staffAccessId, string staffAccessSyncId)
        {
            int count;
            if (await clockInService.CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId))
            {
                count = await GetOrderNotSyncCount();
            }
            else
            {
                count = await GetOrderNotSyncCount(staffAccessId);
            }
            // True for any positive count, so a single pending order is enough.
            return count > 0;
        }
        #region Download Data

        /// <summary>
        /// Inserts the whole cloud payload in an order where each parent table is written and
        /// numbered before the child tables that look up its local Ids. Each Insert call's result
        /// replaces the matching list on data, so later steps see the assigned Ids. An empty or
        /// null list comes back as null. Images are fetched first, and the method returns true once
        /// Complete has run.
        /// </summary>
        public async Task<bool> SaveMasterData(string storeId, CloudData data, string imagesRoot)
        {
            #region Save Image URL

            // Images are downloaded under imagesRoot before any rows are inserted.
            await DownloadImagesAsyc(storeId, data.ImagesPlayLoad, imagesRoot);

            #endregion

            #region Save Store Details

            // The store is always given Id 1, so InsertStations on the next line gets 1 as the
            // StoreId for every station.
            data.StoreDetails = await InsertStoreDetails(data.StoreDetails);

            #endregion

            #region Save Stations

            data.Stations = await InsertStations(data.Stations, data.StoreDetails.Id);

            #endregion

            #region Save StaffAccess

            // Staff access rows are numbered here because cash drawers further down are linked
            // using this returned list.
            data.StaffAccess = await InsertStaffAccess(data.StaffAccess);

            #endregion

            #region Save ItemGroupsType

            data.ItemGroupsType = await InsertItemGroupsType(data.ItemGroupsType);

            #endregion

            #region Save ItemGroups

            // Groups must be numbered before items so InsertItems can turn each item's groupSyncId
            // into a local groupId.
            data.ItemGroups = await InsertItemGroups(data.ItemGroups);

            #endregion

            #region Save Items

            // Items must be numbered before the measurement, tax, printer, price, modifier, combo
            // and pizza steps, which all take data.Items to resolve itemSyncId values.
            data.Items = await InsertItems(data.Items, data.ItemGroups);

            #endregion

            #region Save Item Measurement Type: Number

            // Each of the four measurement lists is linked to items separately, and all four are
            // passed on to the price schedule step.
            data.ItemMeasurementTypeNumbers = await InsertItemMeasurementTypeNumbers(data.ItemMeasurementTypeNumbers, data.Items);

            #endregion

            #region Save Item Measurement Type: Scale

            data.ItemMeasurementTypeScales = await InsertItemMeasurementTypeScales(data.ItemMeasurementTypeScales, data.Items);

            #endregion

            #region Save Item Measurement Type: Size

            data.ItemMeasurementTypeSizes = await InsertItemMeasurementTypeSizes(data.ItemMeasurementTypeSizes, data.Items);

            #endregion

            #region Save Item Measurement Type: Weight

            data.ItemMeasurementTypeWeights = await InsertItemMeasurementTypeWeights(data.ItemMeasurementTypeWeights, data.Items);

            #endregion

            #region Save Store Taxes

            // Store taxes and printers are numbered before their item link tables, which look up
            // both parents.
            data.StoreTaxes = await InsertStoreTaxes(data.StoreTaxes);

            #endregion

            #region Save Item Taxes

            data.ItemTaxes = await InsertItemTaxes(data.ItemTaxes, data.Items, data.StoreTaxes);

            #endregion

            #region Save Printers

            data.Printers = await InsertPrinters(data.Printers);

            #endregion

            #region Save ItemPrinters

            data.ItemPrinters = await InsertItemPrinters(data.ItemPrinters, data.Printers, data.Items);

            #endregion

            #region Save Item Prices

            data.ItemPrices = await InsertItemPrices(data.ItemPrices, data.Items);

            #endregion

            #region Save Item Price Schedule

            data.ItemPriceSchedules = await InsertItemPriceSchedules(data.ItemPriceSchedules, data.Items, 
                data.ItemMeasurementTypeNumbers, data.ItemMeasurementTypeScales, data.ItemMeasurementTypeSizes, data.ItemMeasurementTypeWeights);

            #endregion

            #region ItemModifier

            // Modifiers must be inserted before their choices, which are resolved against
            // data.ItemModifiers.
            data.ItemModifiers = await InsertItemModifiers(data.ItemModifiers, data.Items);

            #endregion

            #region ItemModifierChoice

            data.ItemModifiersChoices = await InsertItemModifiersChoices(data.ItemModifiersChoices, data.ItemModifiers);

            #endregion

            #region Save Combos

            data.Combos = await InsertCombos(data.Combos, data.Items);

            #endregion

            #region Save Cash Drawers

            data.CashDrawers = await InsertCashDrawers(data.CashDrawers, data.StaffAccess);

            #endregion

            #region Save DineInTableGroups

            // The table groups, features and shape/side lists come before the tables and the
            // mapping rows that reference them.
            data.DineInTableGroups = await InsertDineInTableGroups(data.DineInTableGroups);

            #endregion

            #region Save DineInTableFeatures

            data.DineInTableFeatures = await InsertDineInTableFeatures(data.DineInTableFeatures);

            #endregion

            #region Save DineInTableShapes

            data.DineInTableShapes = await InsertDineInTableShapes(data.DineInTableShapes);

            #endregion

            #region Save Indoor Table Side

            data.DineInTableSides = await InsertDineInTableSides(data.DineInTableSides);

            #endregion

            #region Save Indoor Table Shape Side Mapping

            data.DineInTableShapeSideMapping = await InsertDineInTableShapeSideMapping(data.DineInTableShapeSideMapping);

            #endregion

            #region Save DineInTable

            data.DineInTables = await InsertDineInTables(data.DineInTables, data.DineInTableGroups);

            #endregion

            #region Save DineInTableFeaturesMapping

            data.DineInTableFeaturesMapping = await InsertDineInTableFeatureMapping(data.DineInTableFeaturesMapping, data.DineInTables, data.DineInTableFeatures);

            #endregion

            #region Save Indoor Table Shape Mapping

            data.DineInTableTableShapeSideMapping = await InsertDineInTableTableShapeSideMapping(data.DineInTableTableShapeSideMapping,
                data.DineInTables, data.DineInTableShapeSideMapping);

            #endregion

            #region Save Discount

            // Discounts are numbered before their access levels, which are matched against
            // data.Discount.
            data.Discount = await InsertDiscount(data.Discount);

            #endregion

            #region Save Discount Access Level

            data.DiscountAccessLevel = await InsertDiscountAccessLevel(data.DiscountAccessLevel, data.Discount);

            #endregion

            #region Insert PizzaSizes

            // Pizza sizes, topping groups and topping sizes come before toppings and topping
            // details, and details come before the pizza-topping rows that use them.
            data.PizzaSizes = await InsertPizzaSize(data.PizzaSizes);

            #endregion

            #region Insert ToppingsGroups

            data.ToppingsGroup = await InsertToppingsGroup(data.ToppingsGroup);

            #endregion

            #region Insert ToppingsSize

            data.ToppingsSize = await InsertToppingsSize(data.ToppingsSize, data.PizzaSizes);

            #endregion

            #region Insert Toppings (Base)

            data.Toppings = await InsertToppings(data.Toppings, data.ToppingsGroup);

            #endregion

            #region Insert Toppings Detail

            data.ToppingsDetail = await InsertToppingsDetail(data.ToppingsDetail, data.Toppings, data.PizzaSizes, data.ToppingsSize);

            #endregion

            #region Save Pizzas

            data.Pizzas = await InsertPizzas(data.Pizzas, data.Items, data.PizzaSizes);

            #endregion

            #region Save PizzasToppings

            data.PizzaToppings = await InsertPizzaToppings(data.PizzaToppings, data.Items, data.ToppingsDetail);

            #endregion

            #region Item Void Reason

            data.ItemVoidReason = await InsertItemVoidReason(data.ItemVoidReason);

            #endregion

            #region post
            // One Complete call for every insert above; nothing is persisted step by step.
            await unitOfWok.Complete();
            #endregion
            return true;
        }

        #region Private Methods

        /// <summary>
        /// Numbers the list in place from 1 in list order, so three entries get Ids 1, 2 and 3
        /// whatever Ids they arrived with. Numbering restarts at 1 on each call, independent of
        /// rows already stored. Null or empty input is returned as it came.
        /// </summary>
        private List<T> GenerateIdentityColumnValue<T>(List<T> listEntity) where T : EntityBaseClient
        {
            if (listEntity is not null && listEntity.Count > 0)
            {
                int index = 0;
                listEntity.ForEach(x =>
                {
                    index++;
                    x.Id = index;
                });
            }
            return listEntity;
        }

        /// <summary>
        /// A null store returns null without adding anything; otherwise the Id is fixed at 1 rather
        /// than taken from the cloud.
        /// </summary>
        private async Task<Store> InsertStoreDetails(Store item)
        {
            if (item is not null)
            {
                item.Id = 1;
                await unitOfWok.storeRepository.Add(item);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Gives every station the local store Id, then renumbers and adds them; null or empty
        /// input adds nothing and returns null.
        /// </summary>
        private async Task<List<Station>> InsertStations(List<Station> itemList, int StoreId)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                itemList.ForEach(x => x.StoreId = StoreId);
                itemList = GenerateIdentityColumnValue<Station>(itemList);
                await unitOfWok.stationRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        private async Task<List<StaffAccess>> InsertStaffAccess(List<StaffAccess> itemList)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue<StaffAccess>(itemList);
                await unitOfWok.staffAccessRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Unlike the other inserts, item group types keep the Ids they arrived with;
        /// GenerateIdentityColumnValue is not called.
        /// </summary>
        private async Task<List<ItemGroupType>> InsertItemGroupsType(List<ItemGroupType> itemList)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                await unitOfWok.itemGroupTypeRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        private async Task<List<ItemGroup>> InsertItemGroups(List<ItemGroup> itemList)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                itemList = GenerateIdentityColumnValue<ItemGroup>(itemList);
                await unitOfWok.itemGroupRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// For each item, looks up the group whose SyncId equals the item's groupSyncId and copies
        /// that group's local Id into groupId. When several groups share a SyncId, the first wins.
        /// When none matches, groupId keeps its incoming value. This must run before the items
        /// themselves are renumbered, and the lookup scans the group list once per item.
        /// </summary>
        private async Task<List<Item>> InsertItems(List<Item> itemList, List<ItemGroup> listItemGroup)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                // With no groups available, the linking loop is skipped but the items are still
                // numbered and inserted.
                if (listItemGroup is not null && listItemGroup.Count > 0)
                {
                    int ctr = 0;
                    while (ctr < itemList.Count)
                    {
                        ItemGroup itemGroup = listItemGroup.Where(x => x.SyncId == itemList[ctr].groupSyncId).FirstOrDefault();
                        if (itemGroup is not null)
                        {
                            itemList[ctr].groupId = itemGroup.Id;
                        }
                        ctr++;
                    }
                }

                // Item Ids are assigned only after linking, so children inserted later resolve
                // against these new local Ids.
                itemList = GenerateIdentityColumnValue<Item>(itemList);
                await unitOfWok.itemRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Copies each entry's parent item Id, found by itemSyncId, into itemId, then renumbers and
        /// inserts the entries. Unmatched entries keep their incoming itemId, and a null or empty
        /// item list skips linking but still inserts.
        /// </summary>
        private async Task<List<ItemMeasurementTypeNumber>> InsertItemMeasurementTypeNumbers(List<ItemMeasurementTypeNumber> itemList, List<Item> listItem)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                if(listItem is not null && listItem.Count > 0)
                {
                    int ctr = 0;
                    while (ctr < itemList.Count)
                    {
                        Item item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item is not null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                        ctr++;
                    }
                }

                itemList = GenerateIdentityColumnValue<ItemMeasurementTypeNumber>(itemList);
                await unitOfWok.itemMeasurementTypeNumberRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Same linking as the Number variant: each scale entry gets the local Id of the first item
        /// whose SyncId equals its itemSyncId before the entries are renumbered and added.
        /// </summary>
        private async Task<List<ItemMeasurementTypeScale>> InsertItemMeasurementTypeScales(List<ItemMeasurementTypeScale> itemList, List<Item> listItem)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                if (listItem is not null && listItem.Count > 0)
                {
                    int ctr = 0;
                    while (ctr < itemList.Count)
                    {
                        Item item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item is not null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                        ctr++;
                    }
                }

                itemList = GenerateIdentityColumnValue<ItemMeasurementTypeScale>(itemList);
                await unitOfWok.itemMeasurementTypeScaleRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Same item linking and renumbering as the other measurement types, applied to size
        /// entries; a null or empty size list returns null.
        /// </summary>
        private async Task<List<ItemMeasurementTypeSize>> InsertItemMeasurementTypeSizes(List<ItemMeasurementTypeSize> itemList, List<Item> listItem)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                if (listItem is not null && listItem.Count > 0)
                {
                    int ctr = 0;
                    while (ctr < itemList.Count)
                    {
                        Item item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item is not null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                        ctr++;
                    }
                }
                // generate id column
                itemList = GenerateIdentityColumnValue<ItemMeasurementTypeSize>(itemList);

                await unitOfWok.itemMeasurementTypeSizeRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        /// <summary>
        /// Weight entries follow the same path: link to items by itemSyncId, renumber from 1, add
        /// through the weight repository, and return the list for the price schedule step.
        /// </summary>
        private async Task<List<ItemMeasurementTypeWeight>> InsertItemMeasurementTypeWeights(List<ItemMeasurementTypeWeight> itemList, List<Item> listItem)
        {
            if (itemList is not null && itemList.Count > 0)
            {
                if (listItem is not null && listItem.Count > 0)
                {
                    int ctr = 0;
                    while (ctr < itemList.Count)
                    {
                        Item item = listItem.Where(x => x.SyncId == itemList[ctr].itemSyncId).FirstOrDefault();
                        if (item is not null)
                        {
                            itemList[ctr].itemId = item.Id;
                        }
                        ctr++;
                    }
                }

                itemList = GenerateIdentityColumnValue<ItemMeasurementTypeWeight>(itemList);
                await unitOfWok.itemMeasurementTypeWeightRepository.AddRange(itemList);
                return itemList;
            }
            return null;
        }

        #endregion

        #endregion

        #endregion
    }
}
