/*
 * Exposes menu, order, statistics and order-lock data to the desktop client as HTTP endpoints
 * under api/Menu. Each action calls one of three injected services, then passes the result, a
 * success flag and a message to the inherited PrepareResopnse and returns Ok(response). Callers
 * therefore always receive HTTP 200 and must read the flag and message to tell success from
 * failure. Most list endpoints treat a null service result as failure, while scalar lookups are
 * always reported as successful. Staff-scoped actions read the current staff from the inherited
 * stationIdentity, and both statistics actions reshape raw rows through FormatOrderStat into a
 * fixed five-group summary.
 */
using AutoMapper;
using ZALVALIN.Common;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Enums;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Desktop.Api.Controllers
{
    /// <summary>
    /// The [controller] token resolves to "api/Menu", so every action path is
    /// api/Menu/&lt;template&gt;. [ApiController] infers binding sources, which is why simple
    /// parameters such as itemId and searchText come from the query string.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class MenuController : BaseController
    {
        /// <summary>
        /// Backs nearly every action: sizes, prices, taxes, toppings, orders, statistics and order
        /// locks all go through this service.
        /// </summary>
        private readonly IMenuService menuService;
        /// <summary>
        /// Used only by GetMenuGroups.
        /// </summary>
        private readonly IMenuGroupService menuGroupService;
        /// <summary>
        /// Used only by the two modifier endpoints, GetItemModifiers and GetItemModifiersFormatted.
        /// </summary>
        private readonly IItemModifierService modifierService;

        /// <summary>
        /// Shared infrastructure (helper, mapper, HTTP context accessor, settings) goes to
        /// BaseController; only the three domain services are kept on this class.
        /// </summary>
        public MenuController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, IMenuService menuService, IMenuGroupService menuGroupService, IItemModifierService modifierService) : base(helperService, mapper, context, appSettings)
        {
            this.menuService = menuService;
            this.menuGroupService = menuGroupService;
            this.modifierService = modifierService;
        }

        /// <summary>
        /// Returns the sizes offered for an item, keeping only the ones that are currently active.
        /// The service's list is filtered here rather than by the service, so the service may
        /// return inactive sizes.
        /// </summary>
        [HttpGet("GetMenuItemSize")]
        public async Task<IActionResult> GetMenuItemSize(int itemId, int itemType, int measurementType)
        {
            var data = await menuService.GetMenuItemSize(itemId, itemType, measurementType);
            if (data != null)
            {
                // Pizza sizes need both flags set; every other item type needs only IsActive. For
                // example, a size with IsActive true and IsPizzaSizeActive false is dropped when
                // itemType is the pizza value but kept for any other item type.
                if (itemType == (int)MenuItemType.Pizza)
                    data = data.Where(x => x.IsActive && x.IsPizzaSizeActive).ToList();
                else
                    data = data.Where(x => x.IsActive).ToList();
                if (data != null)
                {
                    PrepareResopnse(data, true, "Menu Item Size Fetched Successfull");
                }
                else
                {
                    PrepareResopnse<List<ItemSize>>(null, false, "Unable to fetch Menu Item Size");
                }
            }
            else
            {
                PrepareResopnse<List<ItemSize>>(null, false, "Unable to fetch Menu Item Size");
            }
            // Success or failure lives in the prepared response, not in the HTTP status, which is
            // 200 on every path.
            return Ok(response);
        }

        [HttpGet("GetMenuGroups")]
        public async Task<IActionResult> GetMenuGroups()
        {
            // Lists every menu group with no filtering; a null result from the service is reported
            // as a failure.
            var data = await menuGroupService.GetAll();
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Group Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuGroup>>(null, false, "Unable to fetch Menu Group");
            }
            return Ok(response);
        }

        [HttpGet("GetAllItems")]
        public async Task<IActionResult> GetAllItems()
        {
            // An empty list is still reported as success; only a null result from the service
            // takes the failure branch.
            var data = await menuService.GetAllItems();
            if (data != null)
            {
                PrepareResopnse(data, true, "All Menu Items Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItem>>(null, false, "Unable to fetch All Menu Items");
            }
            return Ok(response);
        }

        [HttpGet("GetGroupItemsByName")]
        public async Task<IActionResult> GetGroupItemsByName(string groupName)
        {
            // groupName is passed to the service unchanged, so matching rules (case, partial
            // names) are decided there.
            var data = await menuService.GetGroupItemsByName(groupName);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Items by Group Name Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItem>>(null, false, "Unable to fetch Menu Items by Group Name");
            }
            return Ok(response);
        }

        [HttpGet("GetGroupItems")]
        public async Task<IActionResult> GetGroupItems(int id)
        {
            // id is the group's numeric key; the same null-means-failure pattern as the name-based
            // lookup applies.
            var data = await menuService.GetGroupItems(id);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Items by Group Id Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItem>>(null, false, "Unable to fetch Menu Items by Group Id");
            }
            return Ok(response);
        }

        [HttpGet("FilterItems")]
        public async Task<IActionResult> FilterItems(string searchText)
        {
            // searchText may be missing from the query, in which case it binds as null and is
            // handed on to the service as is.
            var data = await menuService.FilterItems(searchText);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Items by Search Text Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItem>>(null, false, "Unable to fetch Menu Items by Search Text");
            }
            return Ok(response);
        }

        [HttpGet("GetItemModifiers")]
        public async Task<IActionResult> GetItemModifiers(int itemId)
        {
            // Returns the raw modifier list for one item; GetItemModifiersFormatted returns the
            // grouped shape instead.
            var data = await modifierService.GetItemModifiers(itemId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Item Modifiers Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<Modifier>>(null, false, "Unable to fetch Menu Item  Modifiers");
            }
            return Ok(response);
        }

        [HttpGet("GetItemTaxes")]
        public async Task<IActionResult> GetItemTaxes(int itemId)
        {
            // Taxes are returned as OrderItemTax entries for the item, typed as such on the
            // failure branch.
            var data = await menuService.GetItemTaxes(itemId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Item Taxes Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<OrderItemTax>>(null, false, "Unable to fetch Menu Item Taxes");
            }
            return Ok(response);
        }

        [HttpGet("GetItemUnitPrice")]
        public async Task<IActionResult> GetItemUnitPrice(int itemId, int itemType, int measurementType, int? sizeId)
        {
            // sizeId is optional; when the query omits it the service receives null. This result
            // is not null-checked, so the response is always flagged as successful.
            var data = await menuService.GetItemUnitPrice(itemId, itemType, measurementType, sizeId);
            PrepareResopnse(data, true, "Menu Item Unit Price Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetItemModifiersFormatted")]
        public async Task<IActionResult> GetItemModifiersFormatted(int itemId)
        {
            // Returns modifiers grouped into MenuItemModifierGroup entries, the grouped
            // counterpart of GetItemModifiers.
            var data = await modifierService.GetItemModifiersFormatted(itemId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Menu Item formatted Modifiers Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItemModifierGroup>>(null, false, "Unable to fetch Menu Item formatted Modifiers");
            }
            return Ok(response);
        }

        [HttpGet("GetMyOrders")]
        public async Task<IActionResult> GetMyOrders()
        {
            // The staff comes from stationIdentity, not from the request. StaffAccessId.Value
            // throws InvalidOperationException when the nullable id has no value, so a staff
            // identity must already be set for this station.
            var data = await menuService.GetMyOrders(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Staff Orders Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<OrderDetails>>(null, false, "Unable to fetch Staff Orders");
            }
            return Ok(response);
        }

        [HttpGet("GetMyOrdersStat")]
        public async Task<IActionResult> GetMyOrdersStat()
        {
            // Staff-scoped statistics; a null result is accepted because FormatOrderStat turns it
            // into all-zero counts.
            var data = await menuService.GetMyOrdersStat(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse(FormatOrderStat(data), true, "Staff Orders Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetOrdersStat")]
        public async Task<IActionResult> GetOrdersStat()
        {
            // Same summary shape as GetMyOrdersStat, but built from statistics across all staff.
            var data = await menuService.GetOrdersStat();
            PrepareResopnse(FormatOrderStat(data), true, "All Staff Orders Stat Fetched Successfully");
            return Ok(response);
        }

        /// <summary>
        /// Collapses raw (OrderType, OrderStatus, Total) rows into five OrderStats groups: All
        /// Orders, Dine In, Take Away, Delivery and Drive Thru. Each group holds an "In Queue"
        /// entry and a "Settled" entry. Rows whose OrderStatus is 2 feed the "In Queue" counts, and
        /// rows with the Settled status feed the "Settled" counts. Null input yields the same five
        /// groups with every count 0.
        /// </summary>
        private List<OrderStats> FormatOrderStat(List<OrderStatsRaw> data)
        {
            // The All Orders figures sum Total over every row with the matching status, whatever
            // its order type. For example, rows (DineIn, 2, 5), (TakeOut, 2, 3) and (DineIn,
            // Settled, 7) give 8 in queue and 7 settled.
            var allOrderInQueue = data == null ? 0 : data.Where(x => x.OrderStatus == 2).Sum(x => x.Total);
            var allOrderSettled = data == null ? 0 : data.Where(x => x.OrderStatus == (int)OrderStatus.Settled).Sum(x => x.Total);

            var dineInInqueue = 0;
            var dineInSettled = 0;
            if (data != null)
            {
                // Per-type figures take the Total of the first matching row rather than summing,
                // so they assume at most one row per type and status. With the example rows, Dine
                // In gets 5 in queue and 7 settled, and Take Away gets 3 and 0. A type with no
                // matching row keeps its initial 0.
                var dineIn = data.Where(x => x.OrderType == (int)StoreService.DineIn && x.OrderStatus == 2).FirstOrDefault();
                dineInInqueue = dineIn == null ? dineInInqueue : dineIn.Total;
                dineIn = data.Where(x => x.OrderType == (int)StoreService.DineIn && x.OrderStatus == (int)OrderStatus.Settled).FirstOrDefault();
                dineInSettled = dineIn == null ? dineInSettled : dineIn.Total;
            }

            var takeAwayInqueue = 0;
            var takeAwaySettled = 0;
            if (data != null)
            {
                // Take-away figures are matched on the TakeOut service value but reported under
                // the TakeAway statistics type below.
                var takeAway = data.Where(x => x.OrderType == (int)StoreService.TakeOut && x.OrderStatus == 2).FirstOrDefault();
                takeAwayInqueue = takeAway == null ? takeAwayInqueue : takeAway.Total;
                takeAway = data.Where(x => x.OrderType == (int)StoreService.TakeOut && x.OrderStatus == (int)OrderStatus.Settled).FirstOrDefault();
                takeAwaySettled = takeAway == null ? takeAwaySettled : takeAway.Total;
            }

            var deliveryInqueue = 0;
            var deliverySettled = 0;
            if (data != null)
            {
                // Same first-match rule for delivery rows; only the in-queue and settled statuses
                // are read, so rows with any other status are ignored here.
                var delivery = data.Where(x => x.OrderType == (int)StoreService.Delivery && x.OrderStatus == 2).FirstOrDefault();
                deliveryInqueue = delivery == null ? deliveryInqueue : delivery.Total;
                delivery = data.Where(x => x.OrderType == (int)StoreService.Delivery && x.OrderStatus == (int)OrderStatus.Settled).FirstOrDefault();
                deliverySettled = delivery == null ? deliverySettled : delivery.Total;
            }

            var driveThruInqueue = 0;
            var driveThruSettled = 0;
            if (data != null)
            {
                // Rows whose order type is none of the four services are ignored per type but
                // still counted in the All Orders sums. In that case the group totals can differ
                // from the sum of the four type groups.
                var driveThru = data.Where(x => x.OrderType == (int)StoreService.DriveThru && x.OrderStatus == 2).FirstOrDefault();
                driveThruInqueue = driveThru == null ? driveThruInqueue : driveThru.Total;
                driveThru = data.Where(x => x.OrderType == (int)StoreService.DriveThru && x.OrderStatus == (int)OrderStatus.Settled).FirstOrDefault();
                driveThruSettled = driveThru == null ? driveThruSettled : driveThru.Total;
            }

            // The output order and labels are fixed: All Orders, Dine In, Take Away, Delivery,
            // Drive Thru. Within each group, "In Queue" always comes first and "Settled" second.
            return new List<OrderStats>()
            {
                new OrderStats()
                {
                    OrderType = StoreStatisticsOrderType.AllOrders,
                    OrderName = "All Orders",
                    OrderByStatus = new List<OrderStatsByStatus>()
                    {
                        new OrderStatsByStatus()
                        {
                            // StatusId comes from the enum, while the count above was selected by
                            // the literal 2.
                            StatusId = (int)OrderStatus.Inqueue,
                            OrderStatus = "In Queue",
                            OrderCount = allOrderInQueue
                        },
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Settled,
                            OrderStatus = "Settled",
                            OrderCount = allOrderSettled
                        }
                    }
                },

                new OrderStats()
                {
                    OrderType = StoreStatisticsOrderType.DineIn,
                    OrderName = "Dine In",
                    OrderByStatus = new List<OrderStatsByStatus>()
                    {
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Inqueue,
                            OrderStatus = "In Queue",
                            OrderCount = dineInInqueue
                        },
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Settled,
                            OrderStatus = "Settled",
                            OrderCount = dineInSettled
                        }
                    }
                },

                new OrderStats()
                {
                    OrderType = StoreStatisticsOrderType.TakeAway,
                    OrderName = "Take Away",
                    OrderByStatus = new List<OrderStatsByStatus>()
                    {
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Inqueue,
                            OrderStatus = "In Queue",
                            OrderCount = takeAwayInqueue
                        },
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Settled,
                            OrderStatus = "Settled",
                            OrderCount = takeAwaySettled
                        }
                    }
                },

                new OrderStats()
                {
                    OrderType = StoreStatisticsOrderType.Delivery,
                    OrderName = "Delivery",
                    OrderByStatus = new List<OrderStatsByStatus>()
                    {
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Inqueue,
                            OrderStatus = "In Queue",
                            OrderCount = deliveryInqueue
                        },
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Settled,
                            OrderStatus = "Settled",
                            OrderCount = deliverySettled
                        }
                    }
                },

                new OrderStats()
                {
                    OrderType = StoreStatisticsOrderType.DriveThru,
                    OrderName = "Drive Thru",
                    OrderByStatus = new List<OrderStatsByStatus>()
                    {
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Inqueue,
                            OrderStatus = "In Queue",
                            OrderCount = driveThruInqueue
                        },
                        new OrderStatsByStatus()
                        {
                            StatusId = (int)OrderStatus.Settled,
                            OrderStatus = "Settled",
                            OrderCount = driveThruSettled
                        }
                    }
                },
            };
        }

        /// <summary>
        /// Reports for the current station staff; the result is always flagged as successful, with
        /// no null check.
        /// </summary>
        [HttpGet("HasUnSettledOrders")]
        public async Task<IActionResult> HasUnSettledOrders()
        {
            var data = await menuService.HasUnSettledOrders(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse(data, true, "Has UnSettled Orders Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetMyAllOrdersAmount")]
        public async Task<IActionResult> GetMyAllOrdersAmount()
        {
            // Amount totals for the current station staff; like the other scalar endpoints, no
            // failure branch exists.
            var data = await menuService.GetMyAllOrdersAmount(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse(data, true, "Staff All Orders Amount Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetMyTotalGratuity")]
        public async Task<IActionResult> GetMyTotalGratuity(int staffAccessId, string staffAccessSyncId)
        {
            // Both ids passed to the service come from stationIdentity, so the same StaffAccessId
            // precondition as GetMyOrders applies.
            var data = await menuService.GetMyTotalGratuity(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse(data, true, "Staff Total Gratuity Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetAllOrders")]
        public async Task<IActionResult> GetAllOrders()
        {
            // Store-wide order list with no staff filter; a null result is reported as a failure.
            var data = await menuService.GetAllOrders();
            if (data != null)
            {
                PrepareResopnse(data, true, "Store All Orders Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<OrderDetails>>(null, false, "Unable to fetch Store All Orders");
            }
            return Ok(response);
        }

        [HttpGet("GetByOrderNo")]
        public async Task<IActionResult> GetByOrderNo(string orderNo)
        {
            // orderNo comes from the query string; a null service result yields the failure
            // response typed as an order-detail list.
            var data = await menuService.GetByOrderNo(orderNo);
            if (data != null)
            {
                PrepareResopnse(data, true, "Order Details by Order No Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<OrderDetails>>(null, false, "Unable to fetch Order Details by Order No");
            }
            return Ok(response);
        }

        [HttpGet("GetPizzaToppings")]
        public async Task<IActionResult> GetPizzaToppings(int itemId, int sizeId)
        {
            // Toppings depend on both the item and the chosen size.
            var data = await menuService.GetPizzaToppings(itemId, sizeId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Pizza Item Toppings by size Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItemPizzaTopping>>(null, false, "Unable to fetch Pizza Item Toppings by size");
            }
            return Ok(response);
        }

        [HttpGet("GetCustomizablePizzaToppings")]
        public async Task<IActionResult> GetCustomizablePizzaToppings(int itemId, int sizeId)
        {
            // Same item and size keys as GetPizzaToppings, but the service returns the
            // customizable topping set.
            var data = await menuService.GetCustomizablePizzaToppings(itemId, sizeId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Customizable Pizza Item Toppings by size Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItemPizzaTopping>>(null, false, "Unable to fetch Customizable Pizza Item Toppings by size");
            }
            return Ok(response);
        }

        [HttpGet("GetCustomizablePizzaToppingsFormatted")]
        public async Task<IActionResult> GetCustomizablePizzaToppingsFormatted(int itemId, int sizeId)
        {
            // Grouped form of the customizable toppings, returned as MenuItemPizzaToppingGroup
            // entries.
            var data = await menuService.GetCustomizablePizzaToppingsFormatted(itemId, sizeId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Customizable Pizza Item Toppings Formatted by size Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItemPizzaToppingGroup>>(null, false, "Unable to fetch Customizable Pizza Item Toppings Formatted by size");
            }
            return Ok(response);
        }

        [HttpGet("GetItemPizzaToppingsFormatted")]
        public async Task<IActionResult> GetItemPizzaToppingsFormatted(int itemId, int sizeId)
        {
            // Grouped toppings for the item and size, fetched through a separate service call from
            // the customizable variant above.
            var data = await menuService.GetItemPizzaToppingsFormatted(itemId, sizeId);
            if (data != null)
            {
                PrepareResopnse(data, true, "Customizable Pizza Item Toppings Formatted by size Fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<MenuItemPizzaToppingGroup>>(null, false, "Unable to fetch Customizable Pizza Item Toppings Formatted by size");
            }
            return Ok(response);
        }

        /// <summary>
        /// Lists orders currently locked by staff. orderNo narrows the lookup to one order; the
        /// success message treats an empty or missing orderNo as "all locked orders".
        /// </summary>
        [HttpGet("GetAllLocked")]
        public async Task<IActionResult> GetAllLocked(string orderNo)
        {
            var data = await menuService.GetAllLockedOrders(orderNo);
            if (data != null)
            {
                // An empty list is still a success; only the message changes, so clients should
                // check the data as well as the flag.
                if (data.Count > 0)
                {
                    PrepareResopnse(data, true, "Locked Orders Detail fetched Successfully");
                }
                else
                {
                    // The message depends on whether an order number was given. With orderNo "A1"
                    // and no rows, the client is told that order is not locked or does not exist;
                    // with no orderNo, that nothing is locked.
                    PrepareResopnse(data, true, !string.IsNullOrEmpty(orderNo) ? "Either this order is not locked by any staff or doesn't exists" : "There is no order currently locked by staff");
                }
            }
            else
            {
                PrepareResopnse<LockedOrderFullDetails>(null, false, "Unable to fetch Locked Orders Detail");
            }
            return Ok(response);
        }


        /// <summary>
        /// Unlocks several orders by id in one call, then returns the locks that remain so the
        /// client can refresh its list in the same round trip.
        /// </summary>
        [HttpPost("UnlockOrders")]
        public async Task<IActionResult> UnlockOrders(List<int> listOrder)
        {
            // The refreshed lock list is fetched only after a successful unlock; on failure the
            // response carries null data and a false flag.
            var result = await menuService.UnLockOrders(listOrder);
            List<LockedOrderFullDetails> data = null;
            if (result)
            {
                // string.Empty requests every locked order, matching the unfiltered case of
                // GetAllLocked.
                data = await menuService.GetAllLockedOrders(string.Empty);
            }
            PrepareResopnse(data, result, result ? "Orders unlocked successfully" : "Unable to unlocked Orders");
            return Ok(response);
        }

        /// <summary>
        /// Unlocks one order identified by its number. Because of [FromBody], the request body must
        /// be a single JSON string such as "A1", not a form field or query value.
        /// </summary>
        [HttpPost("UnlockOrder")]
        public async Task<IActionResult> UnlockOrder([FromBody] string orderNo)
        {
            var result = await menuService.UnLockOrder(orderNo);
            List<LockedOrderFullDetails> data = null;
            if (result)
            {
                // As in UnlockOrders, the remaining locked orders are returned only when the
                // unlock succeeded.
                data = await menuService.GetAllLockedOrders(string.Empty);
            }
            PrepareResopnse(data, result, result ? $"Order {orderNo} unlocked successfully" : $"Unable to unlocked Order {orderNo}");
            return Ok(response);
        }
    }
}
