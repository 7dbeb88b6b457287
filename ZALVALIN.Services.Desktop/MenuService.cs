/*
 * Serves menu and order data for the desktop app. Item sizes and unit prices go through a
 * per-item-type service picked by itemServiceResolver. Menu item, tax and locked-order lists come
 * from unit-of-work repositories, filtered by specification objects and shaped by a mapper that is
 * resolved again before each query. Order lists and statistics run named SQL queries on the local
 * database, with a time window taken from clockInService. Pizza toppings are grouped once by
 * FormatToppings, and SelectTopping and UnSelectTopping then change the IsSelected flags on those
 * group objects in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using OrderItemTax = ZALVALIN.Domain.Desktop.Models.OrderItemTax;

namespace ZALVALIN.Services.Desktop
{
    public class MenuService : IMenuService
    {
        private readonly IUnitOfWorkDesktop unitOfWork = null;
        private readonly ILocalDatabaseService localDbService = null;
        private readonly IHelperService helperService = null;
        private readonly Func<enumItemType, IItemService> itemServiceResolver;
        private readonly ISqlQueryService sqlQueryService = null;
        private readonly IClockInService clockInService = null;
        /// <summary>
        /// Not readonly because each mapping method overwrites it with the mapper it needs just
        /// before querying, so its value only reflects the most recent call and must never be
        /// relied on between calls.
        /// </summary>
        private IMapperService mapperService = null;
        private readonly Func<MapperType, IMapperService> dtoMapperResolver;

        public MenuService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService, IHelperService helperService, Func<enumItemType, IItemService> itemServiceResolver, ISqlQueryService sqlQueryService, IClockInService clockInService, Func<MapperType, IMapperService> dtoMapperResolver)
        {
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.helperService = helperService;
            this.itemServiceResolver = itemServiceResolver;
            this.sqlQueryService = sqlQueryService;
            this.clockInService = clockInService;
            this.dtoMapperResolver = dtoMapperResolver;
        }

        /// <summary>
        /// Resolves the item service for the item type and asks it for sizes under a measurement
        /// type. A None measurement is defaulted per type: Pizza items become Pizza and Individual
        /// items become Normal. For example, itemType Pizza with measurementType None queries Pizza
        /// sizes. Any other type keeps None.
        /// </summary>
        public Task<List<ItemSize>> GetMenuItemSize(int itemId, int itemType, int measurementType) 
        {
            var service = itemServiceResolver(helperService.GetItemType(itemType));
            // This defaulting is repeated in GetItemUnitPrice, so the two methods must be changed
            // together or sizes and prices will be looked up under different measurement types.
            if (itemType == ((int)enumItemType.Pizza) && measurementType == (int)enumMeasurementType.None)
            {
                measurementType = ((int)enumMeasurementType.Pizza);
            }
            else if (itemType == ((int)enumItemType.Individual) && measurementType == (int)enumMeasurementType.None)
            {
                measurementType = ((int)enumMeasurementType.Normal);
            }
            return service.GetSize(itemId, helperService.GetMeasurementType(measurementType));
        }

        /// <summary>
        /// Linear scan that returns the first item with a matching Id, or null when the collection
        /// has none.
        /// </summary>
        public MenuItem FilterMenuItemList(ObservableCollection<MenuItem> listMenuItem, int Id)
        {
            return listMenuItem.Where(x => x.Id == Id).FirstOrDefault();
        }

        /// <summary>
        /// Lists active menu items through the default ActiveMenuItemsSpecification. The overloads
        /// below narrow the same query by group name or group id.
        /// </summary>
        public Task<List<MenuItem>> GetAllItems()
        {
            var spec = new ActiveMenuItemsSpecification();
            mapperService = dtoMapperResolver(MapperType.MenuItemMapper);
            // The second argument is passed as null. Only the mapper projection and the
            // specification shape this query.
            return unitOfWork.itemRepository.Find<MenuItem>(mapperService.Map(), null, spec);
        }

        public Task<List<MenuItem>> GetGroupItemsByName(string  groupName)
        {
            var spec = new ActiveMenuItemsSpecification(groupName);
            mapperService = dtoMapperResolver(MapperType.MenuItemMapper);
            return unitOfWork.itemRepository.Find<MenuItem>(mapperService.Map(), null, spec);
        }

        public Task<List<MenuItem>> GetGroupItems(int id)
        {
            var spec = new ActiveMenuItemsSpecification(id);
            mapperService = dtoMapperResolver(MapperType.MenuItemMapper);
            return unitOfWork.itemRepository.Find<MenuItem>(mapperService.Map(), null, spec);
        }

        /// <summary>
        /// Same projection as the group queries, but filtered by FilterItemsSpecification built
        /// from the search text.
        /// </summary>
        public Task<List<MenuItem>> FilterItems(string searchText)
        {
            var spec = new FilterItemsSpecification(searchText);
            mapperService = dtoMapperResolver(MapperType.MenuItemMapper);
            return unitOfWork.itemRepository.Find<MenuItem>(mapperService.Map(), null, spec);
        }

        /// <summary>
        /// Uses the tax mapper rather than the menu item mapper because the rows are projected into
        /// order item tax models.
        /// </summary>
        public Task<List<OrderItemTax>> GetItemTaxes(int itemId)
        {
            var spec = new MenuItemTaxSpecification(itemId);
            mapperService = dtoMapperResolver(MapperType.MenuItemTaxMapper);
            return unitOfWork.itemTaxRepository.Find<OrderItemTax>(mapperService.Map(), null, spec);
        }

        /// <summary>
        /// Applies the same None-measurement defaulting as GetMenuItemSize before it awaits the
        /// item service's price. sizeId is optional and is passed through unchanged, including
        /// null.
        /// </summary>
        public async Task<decimal> GetItemUnitPrice(int itemId, int itemType, int measurementType, int? sizeId = null) 
        {
            var itemService = itemServiceResolver(helperService.GetItemType(itemType));
            if (itemType == ((int)enumItemType.Pizza) && measurementType == (int)enumMeasurementType.None)
            {
                measurementType = ((int)enumMeasurementType.Pizza);
            }
            else if (itemType == ((int)enumItemType.Individual) && measurementType == (int)enumMeasurementType.None)
            {
                measurementType = ((int)enumMeasurementType.Normal);
            }
            var unitPrice = await itemService.GetUnitPrice(itemId, helperService.GetMeasurementType(measurementType), sizeId);
            return unitPrice;
        }

        #region Modifier

        /// <summary>
        /// Turns flat modifier rows into one group per distinct Id, keeping the first row seen for
        /// each Id. Each group gets a text hint and the list of choices whose ModifierId and
        /// ModifierSyncId match that row.
        /// </summary>
        private List<MenuItemModifierGroup> FormatModifiers(List<Modifier> listModifier) 
        {
            var listModifierGroup = new List<MenuItemModifierGroup>();
            foreach (var item in listModifier)
            {
                // Groups are deduplicated by Id alone. The choice filter below, however, also
                // requires the SyncId to match.
                if (!listModifierGroup.Any(x => x.Id.Equals(item.Id)))
                {
                    var message = string.Empty;
                    // Required 0 gives "Optional ", and a positive Required gives "Require N". A
                    // negative value leaves the message empty. For example, Required 2 and MaxCan
                    // 3 gives "Require 2 but not more than 3".
                    if (item.Required == 0)
                    {
                        message = "Optional ";
                    }
                    else if (item.Required > 0)
                    {
                        message = "Require " + item.Required;
                    }
                    // A MaxCan of 1 or less adds no upper-limit text.
                    if (item.MaxCan > 1) 
                    {
                        message = message + " but not more than " + item.MaxCan;
                    }
                    var grp = new MenuItemModifierGroup()
                    {
                        Id = item.Id,
                        SyncId = item.SyncId,
                        Name = item.Name,
                        TypeId = item.TypeId,
                        Required = item.Required,
                        MaxCan = item.MaxCan,
                        Message = message
                    };
                    // Searches the whole input list, not just the rows after the current one, so a
                    // group collects every matching choice wherever it appears.
                    var listedModifier = listModifier.Where(x => x.ModifierId.Equals(item.Id) && x.ModifierSyncId.Equals(item.SyncId)).ToList();
                    if (listedModifier != null && listedModifier.Count > 0)
                    {
                        grp.listChoice = new List<MenuItemModifierGroupChoice>();
                        // The choice Id comes from ChoiceId, and its SyncId and price come from
                        // the matching row.
                        grp.listChoice = listedModifier.Select(x => new MenuItemModifierGroupChoice() { 
                            Id = x.ChoiceId,
                            SyncId = x.SyncId,
                            Name = x.ChoiceName,
                            IsChargeable = x.IsChargeable,
                            UnitPrice = x.UnitPrice
                        }).ToList();
                    }
                    listModifierGroup.Add(grp);
                }
            }
            return listModifierGroup;
        }

        #endregion

        /// <summary>
        /// Query parameters bind positionally, in the order the placeholders appear in the
        /// GetMyOrders SQL: the staff id first, then the Closed status value. The raw rows are then
        /// formatted for display.
        /// </summary>
        public async Task<List<OrderDetails>> GetMyOrders(int staffAccessId, string StaffAccessSyncId)
        {
            var listOrder = await localDbService.database
                .QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.GetMyOrders), staffAccessId, (int)enumOrderStatus.Closed);

            return FormatOrderDetails(listOrder);
        }

        /// <summary>
        /// Returns order statistics for a staff member since a start time. While the store is open,
        /// the start is the store open time. Otherwise it is the last close time. If neither can be
        /// found, the method returns null instead of an empty list.
        /// </summary>
        public async Task<List<OrderStatsRaw>> GetMyOrdersStat(int staffAccessId, string staffAccessSyncId)
        {
            List<OrderStatsRaw> listOrderStats = null;
            var isOpen = await clockInService.CheckIsStoreOpen();
            if (isOpen)
            {
                var storeOpenTime = await clockInService.GetStoreOpenTime();
                if (storeOpenTime != null)
                {
                    // The staff id and sync id are each passed twice because the positional
                    // placeholders in the stats query expect them in that order. The start time is
                    // bound as text in yyyy-MM-dd HH:mm:ss form.
                    listOrderStats = await localDbService.database.QueryAsync<OrderStatsRaw>(
                        sqlQueryService.GetQuery(SqlQueryType.GetMyOrdersStats), staffAccessId, staffAccessId, staffAccessSyncId, staffAccessSyncId,
                        storeOpenTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            else
            {
                var storeCloseDetails = await clockInService.GetStoreCloseDetails();
                if (storeCloseDetails != null)
                {
                    // The start is built as ShiftDate plus the CloseTime offset. For example, a
                    // ShiftDate at midnight plus a CloseTime of 2 hours 30 minutes gives 02:30 on
                    // that shift date. If CloseTime is null, reading .Value throws
                    // InvalidOperationException.
                    var storeOpenTime = storeCloseDetails.ShiftDate.Add(storeCloseDetails.CloseTime!.Value);
                    listOrderStats = await localDbService.database.QueryAsync<OrderStatsRaw>(
                        sqlQueryService.GetQuery(SqlQueryType.GetMyOrdersStats), staffAccessId, staffAccessId, staffAccessSyncId, staffAccessSyncId,
                        storeOpenTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            return listOrderStats;
        }

        /// <summary>
        /// Store-wide counterpart of GetMyOrdersStat. It picks the start time the same way, but
        /// binds only that time, with no staff filter. It returns null when no start time is
        /// available.
        /// </summary>
        public async Task<List<OrderStatsRaw>> GetOrdersStat() 
        {
            List<OrderStatsRaw> listOrderStats = null;
            var isOpen = await clockInService.CheckIsStoreOpen();
            if (isOpen)
            {
                var storeOpenTime = await clockInService.GetStoreOpenTime();
                if (storeOpenTime != null)
                {
                    listOrderStats = await localDbService.database
                    .QueryAsync<OrderStatsRaw>(sqlQueryService.GetQuery(SqlQueryType.GetOrdersStats),
                    storeOpenTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            else
            {
                var storeCloseDetails = await clockInService.GetStoreCloseDetails();
                if (storeCloseDetails != null)
                {
                    var storeOpenTime = storeCloseDetails.ShiftDate.Add(storeCloseDetails.CloseTime!.Value);
                    listOrderStats = await localDbService.database
                    .QueryAsync<OrderStatsRaw>(sqlQueryService.GetQuery(SqlQueryType.GetOrdersStats),
                    storeOpenTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            return listOrderStats;
        }

        /// <summary>
        /// A cashier who currently has the store open is checked against every order, and any other
        /// staff member only against their own orders. The result is true when the chosen list is
        /// non-null and non-empty.
        /// </summary>
        public async Task<bool> HasUnSettledOrders(int staffAccessId, string staffAccessSyncId) 
        {
            var isCurrentStaffIsCashier = await clockInService.CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId);
            if (isCurrentStaffIsCashier)
            {
                var listOrder = await GetAllOrders();
                return listOrder != null && listOrder.Count > 0;
            }
            else
            {
                var listOrder = await GetMyOrders(staffAccessId, staffAccessSyncId);
                return listOrder != null && listOrder.Count > 0;
            }
        }

        /// <summary>
        /// Sums Total over this staff member's Settled orders dated at or after the store open
        /// time. It returns 0 when there is no open time or no matching order.
        /// </summary>
        public async Task<decimal> GetMyAllOrdersAmount(int staffAccessId, string staffAccessSyncId)
        {
            var storeOpenTime = await clockInService.GetStoreOpenTime();
            if (storeOpenTime != null)
            {
                var spec = new BaseSpecifcation<ZALVALIN.Domain.Common.Entities.Desktop.Order>(x => x.StaffAccessId == staffAccessId && x.StaffAccessSyncId == staffAccessSyncId && x.OrderStatus == (int)enumOrderStatus.Settled && x.OrderDate >= storeOpenTime.Value);
                var listOrder = await unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    return listOrder.Sum(x => x.Total);
                }
            }
            return 0.00m;
        }

        /// <summary>
        /// Same filter as GetMyAllOrdersAmount. A null Gratuity counts as 0, so an order without a
        /// tip does not make the sum null.
        /// </summary>
        public async Task<decimal> GetMyTotalGratuity(int staffAccessId, string staffAccessSyncId)
        {
            var storeOpenTime = await clockInService.GetStoreOpenTime();
            if (storeOpenTime != null)
            {
                var spec = new BaseSpecifcation<ZALVALIN.Domain.Common.Entities.Desktop.Order>(x => x.StaffAccessId == staffAccessId && x.StaffAccessSyncId == staffAccessSyncId && x.OrderStatus == (int)enumOrderStatus.Settled && x.OrderDate >= storeOpenTime.Value);
                var listOrder = await unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    return listOrder.Sum(x => x.Gratuity == null ? 0.00m : x.Gratuity.Value);
                }
            }
            return 0.00m;
        }

        public async Task<List<OrderDetails>> GetAllOrders() 
        {
            var listOrder = await localDbService.database
                .QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.GetAllOrders), (int)enumOrderStatus.Closed);

            return FormatOrderDetails(listOrder);
        }

        /// <summary>
        /// Changes the rows in place and returns the same list instance. A null or empty list
        /// passes through unchanged.
        /// </summary>
        private List<OrderDetails> FormatOrderDetails(List<OrderDetails> listOrder) 
        {
            if (listOrder != null && listOrder.Count > 0)
            {
                listOrder.ForEach(x =>
                {
                    // Prepends "#" each time it runs, so a list passed in twice gets "##" numbers.
                    x.OrderNo = "#" + x.OrderNo;
                    // The numeric type and status codes are first converted to their enum form,
                    // then to display names, by helperService.
                    x.OrderName = helperService.GetOrderTypeName(helperService.GetOrderType(x.OrderType));
                    x.Status = helperService.GetOrderStatusName(helperService.GetOrderStatus(x.OrderStatus));
                    x.ElapsedTime = helperService.GetElapsedTime(x.OrderDate);
                    x.FormattedOrderDate = helperService.FormattOrderDate(x.OrderDate);
                });
            }
            return listOrder;
        }

        public async Task<List<OrderDetails>> GetByOrderNo(string orderNo) 
        {
            var listOrder = await localDbService.database
                .QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.GetMyOrderByOrderNo), orderNo, (int)enumOrderStatus.Closed);

            return FormatOrderDetails(listOrder);
        }

        #region Pizza Toppings Operations

        /// <summary>
        /// Binds itemId then sizeId to the topping query for the item at that size.
        /// </summary>
        public async Task<List<MenuItemPizzaTopping>> GetPizzaToppings(int itemId, int sizeId) 
        {
            return await localDbService.database.QueryAsync<MenuItemPizzaTopping>(sqlQueryService.GetQuery(SqlQueryType.GetItemPizzaToppings), itemId, sizeId);
        }

        public async Task<List<MenuItemPizzaTopping>> GetCustomizablePizzaToppings(int itemId, int sizeId) 
        {
            // The customizable query uses the sizeId and itemId pair twice, in the order its
            // positional placeholders expect.
            return await localDbService.database.QueryAsync<MenuItemPizzaTopping>(sqlQueryService.GetQuery(SqlQueryType.GetCustomizableItemPizzaToppings), sizeId, itemId, sizeId, itemId);
        }

        public async Task<List<MenuItemPizzaToppingGroup>> GetCustomizablePizzaToppingsFormatted(int itemId, int sizeId)
        {
            var listTopping = await GetCustomizablePizzaToppings(itemId, sizeId);
            var listItem = FormatToppings(listTopping);
            return listItem;
        }

        public async Task<List<MenuItemPizzaToppingGroup>> GetItemPizzaToppingsFormatted(int itemId, int sizeId)
        {
            var listTopping = await GetPizzaToppings(itemId, sizeId);
            var listItem = FormatToppings(listTopping);
            return listItem;
        }

        /// <summary>
        /// Groups flat topping rows by GroupId. The group's name, flags and background come from
        /// the first row seen for that group. Each group gets one master entry per distinct topping
        /// Id and a full copy of every row, one per size or crust variant. isNewOrder is stamped on
        /// each copied row.
        /// </summary>
        public List<MenuItemPizzaToppingGroup> FormatToppings(List<MenuItemPizzaTopping> listTopping, bool isNewOrder = true)
        {
            var listGroup = new List<MenuItemPizzaToppingGroup>();
            foreach (var item in listTopping)
            {
                if (!listGroup.Any(x => x.Id.Equals(item.GroupId)))
                {
                    // This list always holds at least the current row, so every group gets a
                    // non-null master list and topping list.
                    var listSelectedTopping = listTopping.Where(x => x.GroupId.Equals(item.GroupId))!.ToList();
                    var isSelected = false;
                    if (listSelectedTopping != null && listSelectedTopping.Count > 0)
                    {
                        // A group starts selected if any of its rows is already selected.
                        isSelected = listSelectedTopping.Any(x => x.IsSelected);
                    }
                    var grp = new MenuItemPizzaToppingGroup()
                    {
                        Id = item.GroupId,
                        SyncId = item.GroupSyncId,
                        Name = item.GroupName,
                        IsMultiSelect = item.IsMultiSelect,
                        IsRequired = item.IsRequired,
                        Background = item.Background,
                        Required = item.IsRequired ? "Required" : "Optional",
                        Multiselect = item.IsMultiSelect ? "Multi Select" : "Single Select",
                        IsSelected = isSelected
                    };
                    if (listSelectedTopping != null && listSelectedTopping.Count > 0)
                    {
                        grp.listMasterToppings = new List<Topping>();
                        foreach (var topping in listSelectedTopping)
                        {
                            // A topping can appear in several rows, one per size or crust variant.
                            // The master list keeps one entry per Id.
                            if (!grp.listMasterToppings.Any(x => x.Id == topping.Id))
                            {
                                // A master topping starts selected and visible when any of its
                                // rows is a default, not based on the rows' IsSelected flags.
                                var isItemSelected = listSelectedTopping.Any(x => x.Id == topping.Id && x.IsDefault);
                                grp.listMasterToppings.Add(new Topping()
                                {
                                    Background = topping.Background,
                                    Id = topping.Id,
                                    SyncId = topping.SyncId,
                                    Name = topping.Name,
                                    IsSelected = isItemSelected,
                                    IsVisible = isItemSelected
                                });
                            }
                        }
                        // The rows are copied into new objects, so later selection changes affect
                        // these group copies and not the list that was passed in.
                        grp.listTopping = listSelectedTopping.Select(x => new MenuItemPizzaTopping()
                        {
                            Background = x.Background,
                            Id = x.Id,
                            SyncId = x.SyncId,
                            Name = x.Name,
                            Description = x.Description,

                            PizzaSizeId = x.PizzaSizeId,
                            PizzaSizeSyncId = x.PizzaSizeSyncId,

                            SizeTypeId = x.SizeTypeId,
                            SizeTypeName = helperService.GetToppingSizeType(x.SizeTypeId),
                            SizeId = x.SizeId,
                            SizeSyncId = x.SizeSyncId,
                            SizeName = !string.IsNullOrWhiteSpace(x.SizeName) ? x.SizeName : x.SizeName,
                            SizeNameFull = x.SizeName,
                            CrustAreaId = x.CrustAreaId,
                            CrustAreaName = helperService.GetCrustArea(x.CrustAreaId),

                            DetailId = x.DetailId,
                            DetailSyncId = x.DetailSyncId,

                            IsDefault = x.IsDefault,
                            IsSelected = x.IsSelected,
                            UnitPrice = x.UnitPrice,
                            IsNewOrder = isNewOrder
                        }).ToList();
                    }
                    listGroup.Add(grp);
                }
            }
            return listGroup;
        }

        /// <summary>
        /// Clears the selection of a topping in the first group where it is selected, then stops.
        /// The outcome depends on the group's type. A single-select optional group always allows
        /// removal. A single-select required group never does. A multi-select group allows it if
        /// the group is optional, or if more than one row is selected. The result is true only when
        /// something was cleared.
        /// </summary>
        public bool UnSelectTopping(List<MenuItemPizzaToppingGroup> listToppingGroup, int toppingId)
        {
            var isRemoved = false;
            if (listToppingGroup != null && listToppingGroup.Count > 0 && toppingId > 0)
            {
                foreach (var group in listToppingGroup)
                {
                    if (group.listTopping != null && group.listTopping.Count > 0)
                    {
                        // Finds the group that holds a selected row for this topping. Groups where
                        // the topping exists but is unselected are skipped.
                        var isSelected = group.listTopping.Where(x => x.Id.Equals(toppingId)).Any(x => x.IsSelected);
                        if (isSelected)
                        {
                            if (!group.IsMultiSelect && !group.IsRequired)
                            {
                                group.listTopping.Where(x => x.Id.Equals(toppingId) && x.IsSelected).ToList().ForEach(x => x.IsSelected = false);
                                isRemoved = true;
                            }
                            else if (group.IsMultiSelect)
                            {
                                // Counts selected rows, not distinct toppings. For example, two
                                // different toppings selected in a required group gives 2, so one
                                // can be removed. A single selected topping gives 1, so it stays.
                                var total = group.listTopping.Count(t => t.IsSelected);
                                if ((total > 1 && group.IsRequired) || !group.IsRequired)
                                {
                                    group.listTopping.Where(x => x.Id.Equals(toppingId) && x.IsSelected).ToList().ForEach(x => x.IsSelected = false);
                                    isRemoved = true;
                                }
                            }
                            if (isRemoved)
                            {
                                // First throws InvalidOperationException if the master list has no
                                // entry with this Id. FormatToppings creates one for every topping
                                // that appears in listTopping.
                                var selectedTopping = group.listMasterToppings.Where(x => x.Id == toppingId).First();
                                selectedTopping.IsSelected = false;
                            }
                            // Stops after the first group where the topping was selected, whether
                            // or not it was removed.
                            break;
                        }
                    }
                }
            }
            return isRemoved;
        }

        /// <summary>
        /// In a multi-select group, clears the other size or crust variants of the same topping,
        /// leaving any row that matches the requested variant. Other toppings are not touched. With
        /// a size given and a crust given, every row of the topping except the exact size and crust
        /// pair is cleared.
        /// </summary>
        private void RemoveMultiselectToppings(MenuItemPizzaToppingGroup group, int toppingId, int? toppingSizeId ,int? crustAreaId = null) 
        {
            List<MenuItemPizzaTopping> toppings = null;
            // With neither size nor crust given, nothing is cleared. A size of 0 with a null
            // crust, or a negative size, also matches no branch and clears nothing.
            if (toppingSizeId == null && crustAreaId == null)
            {
            }
            else if ((toppingSizeId == 0 || toppingSizeId == null) && crustAreaId != null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId && t.CrustAreaId != crustAreaId).ToList();
            }
            else if (toppingSizeId > 0 && crustAreaId == null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId && t.SizeId != toppingSizeId).ToList();
            }
            else if (toppingSizeId > 0 && crustAreaId != null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId &&
                                                        ((t.SizeId == toppingSizeId && t.CrustAreaId != crustAreaId) || t.SizeId != toppingSizeId)
                                                        ).ToList();
            }

            if (toppings != null && toppings.Count > 0)
            {
                toppings.ForEach(x => x.IsSelected = false);
            }
        }

        /// <summary>
        /// Single-select version of RemoveMultiselectToppings. It first clears every other topping
        /// in the group, then clears the other variants of this topping using the same size and
        /// crust rules.
        /// </summary>
        private void RemoveToppings(MenuItemPizzaToppingGroup group, int toppingId, int? toppingSizeId, int? crustAreaId = null)
        {
            group.listTopping!.Where(t => t.Id != toppingId).ToList().ForEach(x => x.IsSelected = false);

            List<MenuItemPizzaTopping> toppings = null;

            if (toppingSizeId == null && crustAreaId == null)
            {
            }
            else if ((toppingSizeId == 0 || toppingSizeId == null) && crustAreaId != null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId && t.CrustAreaId != crustAreaId).ToList();
            }
            else if (toppingSizeId > 0 && crustAreaId == null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId && t.SizeId != toppingSizeId).ToList();
            }
            else if (toppingSizeId > 0 && crustAreaId != null)
            {
                toppings = group.listTopping!.Where(t => t.Id == toppingId &&
                                                        ((t.SizeId == toppingSizeId && t.CrustAreaId != crustAreaId) || t.SizeId != toppingSizeId)
                                                        ).ToList();
            }

            if (toppings != null && toppings.Count > 0)
            {
                toppings.ForEach(x => x.IsSelected = false);
            }
        }

        /// <summary>
        /// Toggles one topping row and then updates the group and master flags. The size filter
        /// applies only when toppingSizeId is positive or negative, not 0 or null. The crust filter
        /// applies only when crustAreaId is non-null. If these filters leave more than one row,
        /// SingleOrDefault throws InvalidOperationException.
        /// </summary>
        public void SelectTopping(List<MenuItemPizzaToppingGroup> toppingGroup, int toppingId, int? toppingSizeId, int? crustAreaId = null)
        {
            if (toppingGroup != null && toppingGroup != null)
            {
                foreach (var group in toppingGroup)
                {
                    var selectedTopping = group.listTopping!.Where(t => t.Id == toppingId &&
                                                               (t.SizeId == (toppingSizeId == null || toppingSizeId == 0 ? t.SizeId : toppingSizeId)
                                                               &&
                                                               t.CrustAreaId == (crustAreaId == null ? t.CrustAreaId : crustAreaId.Value)
                                                               )
                                                               ).SingleOrDefault();
                    if (selectedTopping != null)
                    {
                        // In a single-select group, everything else is cleared first. An
                        // unselected row becomes selected. A selected row is turned off only if
                        // the group is optional, so a required single choice can't be emptied.
                        if (!group.IsMultiSelect)
                        {
                            RemoveToppings(group, toppingId, toppingSizeId, crustAreaId);
                            if (!selectedTopping.IsSelected)
                            {
                                selectedTopping.IsSelected = true;
                            }
                            else
                            {
                                if (!group.IsRequired)
                                {
                                    selectedTopping.IsSelected = !selectedTopping.IsSelected;
                                }
                            }
                        }
                        else
                        {
                            // This is captured before the variants are cleared. It is what lets a
                            // required multi-select group drop this topping only when another
                            // topping remains selected.
                            var isThereAnyOtherTopping = group.listTopping!.Any(t => t.Id != toppingId && t.IsSelected);
                            RemoveMultiselectToppings(group, toppingId, toppingSizeId, crustAreaId);
                            if (!selectedTopping.IsSelected)
                            {
                                selectedTopping.IsSelected = true;
                            }
                            else if (selectedTopping.IsSelected && !group.IsRequired)
                            {
                                selectedTopping.IsSelected = false;
                            }
                            else if (selectedTopping.IsSelected && group.IsRequired && isThereAnyOtherTopping)
                            {
                                selectedTopping.IsSelected = !selectedTopping.IsSelected;
                            }
                        }
                        // && binds tighter than ||, so this reads as any row selected or any
                        // default row. A group with a default topping counts as selected even
                        // after all its rows are cleared.
                        group.IsSelected = group.listTopping!.Any(x => x.IsSelected || x.IsDefault && !x.IsSelected);
                        //Select and unselect the master topping
                        var listSelectedToppingIds = group.listTopping!.Where(x => x.IsSelected)!.Select(x => x.Id).ToList();
                        // Collects the ids of rows whose topping has no selected variant at all.
                        // This keeps a master topping selected as long as any one of its rows is
                        // selected.
                        var listUnSelectedToppingIds = group.listTopping!.Where(x => listSelectedToppingIds.Contains(x.Id) == false).Select(x => x.Id).ToList();
                        group.listMasterToppings!.Where(x => listSelectedToppingIds.Contains(x.Id)).ToList().ForEach(x => x.IsSelected = true);
                        group.listMasterToppings!.Where(x => listUnSelectedToppingIds.Contains(x.Id)).ToList().ForEach(x => x.IsSelected = false);
                        // Only the first group containing a matching row is changed.
                        break;
                    }
                }
            }
        }

        #endregion

        #region Order Operations..

        /// <summary>
        /// Returns orders matched by LockedOrderSpecification for the order number, projected into
        /// full lock details by the locked-order mapper.
        /// </summary>
        public async Task<List<LockedOrderFullDetails>> GetAllLockedOrders(string orderNo)
        {
            var spec = new LockedOrderSpecification(orderNo);
            mapperService = dtoMapperResolver(MapperType.LockedOrderFullDetailsMapper);
            var listItem = await unitOfWork.orderRepository.Find<LockedOrderFullDetails>(mapperService.Map(), null, spec);
            return listItem;
        }

        /// <summary>
        /// Loads the matching order entities, clears their lock flag, staff, station and time, and
        /// marks each as updated. Complete is called once, after the loop, to save the changes. The
        /// method returns false when no order matched.
        /// </summary>
        public async Task<bool> UnLockOrders(List<int> listOrder)
        {
            var spec = new LockedOrderSpecification(listOrder);
            mapperService = dtoMapperResolver(MapperType.LockedOrderFullDetailsMapper);
            var listOrderToUpdate = await unitOfWork.orderRepository.Find(spec);
            if (listOrderToUpdate != null && listOrderToUpdate.Count > 0)
            {
                foreach (var order in listOrderToUpdate)
                {
                    order.IsLocked = false;
                    order.LockedByStaffId = null;
                    order.LockedOnStationId = null;
                    order.LockedOn = null;
                    unitOfWork.orderRepository.Update(order);
                }
                await unitOfWork.Complete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlocks a single order by its number and also clears the sync ids of the locking staff
        /// and station. It returns true only when an order was found and saved.
        /// </summary>
        public async Task<bool> UnLockOrder(string orderNo)
        {
            var spec = new LockedOrderSpecification(orderNo, null);
            mapperService = dtoMapperResolver(MapperType.LockedOrderFullDetailsMapper);
            var orderToUpdate = await unitOfWork.orderRepository.SingleOrDefault(spec);     
            if (orderToUpdate != null)
            {
                orderToUpdate.IsLocked = false;
                orderToUpdate.LockedByStaffId = null;
                orderToUpdate.LockedByStaffSyncId = null;
                orderToUpdate.LockedOnStationId = null;
                orderToUpdate.LockedOnStationSyncId = null;
                orderToUpdate.LockedOn = null;
                unitOfWork.orderRepository.Update(orderToUpdate);
                await unitOfWork.Complete();
                return true;
            }
            return false;
        }

        #endregion
    }
}
