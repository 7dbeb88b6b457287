using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.Services.Common;
using ZALVALIN.Tests.Support;

namespace ZALVALIN.Tests.Jobs;

/// <summary>Menu, orders and order lists through the station clients on the data SetupStation downloads</summary>
public class MenuOrderTests
{
    /// <summary>
    /// Indexed by item id: names[1] is burger, so Item(1, ...) gets SyncId itm-burger. Index 0 only
    /// fills the slot so ids start at 1.
    /// </summary>
    private static readonly string[] names = "- burger fries wings funghi cheddar olives cola".Split();
    /// <summary>
    /// Measurement type of each item id, also indexed from 1.
    /// </summary>
    private static readonly int[] measures = { 0, 1, 3, 5, 6, 2, 4, 1 };

    [Fact]
    public async Task Menu_items_modifiers_taxes_sizes_toppings_and_prices()
    {
        using var c = await SetUp();
        var m = c.Get<IMenuHttpService>();
        Assert.Equal(4, (await m.GetMenuGroups()).data.Count);
        Assert.Equal(3, (await m.GetGroupItems(1)).data.Count);
        Assert.Equal(2, (await m.FilterItems("Fri")).data.Single().Id);
        Assert.Equal(new[] { 3, 2 }, (await m.GetItemModifiersFormatted(1)).data.Select(x => x.listChoice.Count));
        Assert.Equal(10m, (await m.GetItemTaxes(1)).data.Single().Rate);
        Assert.Equal(3.5m, (await m.GetMenuItemSize(2, 1, 3)).data[1].UnitPrice);
        // These two actions have no station client method, so they go through Get.
        Assert.Equal((2, 2.2m), ((await Get<List<object>>(c, "Item/GetSize?itemId=3&measurementType=5")).data.Count, (await Get<decimal>(c, "Item/GetUnitPrice?itemId=6&measurementType=4&sizeId=1")).data));
        Assert.Equal(1.25m, (await m.GetCustomizablePizzaToppingsFormatted(4, 1)).data.Single().listTopping[1].UnitPrice);
        // each measurement type
        foreach (var (item, size, price) in new[] { (1, (int?)null, 9.5m), (5, 1, 8m), (2, 1, 2.5m), (6, 1, 2.2m), (3, 2, 11m), (4, 1, 10m) })
        {
            // Item type is 4 only for item 4. Each row takes its measurement type from measures,
            // so every type is priced once.
            Assert.Equal(price, (await m.GetItemUnitPrice(item, item == 4 ? 4 : 1, measures[item], size)).data);
        }
        using var scope = c.Api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<StoreDbContext>();
        // Today's weekday over the whole day, so the schedule applies whenever the test runs.
        // Cola's 1.80 becomes 1.50.
        db.ItemPriceSchedule.Add(new() { Id = 1, SyncId = "s", itemId = 7, itemSyncId = "itm-cola", dayId = (int)DateTime.Now.DayOfWeek, startTime = TimeSpan.Zero, endTime = TimeSpan.FromDays(1), unitPrice = 1.5m, IsActive = true });
        db.SaveChanges();
        Assert.Equal(1.5m, (await m.GetItemUnitPrice(7, 1, 1)).data);
    }

    [Fact]
    public async Task Orders_of_each_type_are_saved_fetched_and_locked()
    {
        using var c = await SetUp();
        var o = c.Get<IOrderService>();
        var pizza = Item(4, 1, 13m, 2, "psz-l");
        // Toppings are fetched for size 2, the size this line carries.
        pizza.listPizzaTopping = new((await c.Get<IMenuHttpService>().GetCustomizablePizzaToppingsFormatted(4, 2)).data);
        pizza.listPizzaTopping[0].listTopping[1].IsSelected = true; // 13 + 1.50 + 1.75
        var customer = new CustomerInfo { Phone = "5550142123" };
        // One order of each type. The second delivery has no address.
        foreach (var order in new IOrder[] { Order(new DineInOrder(), 9.5m, Item(1, 1, 9.5m)), Order(new TakeAwayOrder { CustomerInfo = customer }, 16.25m, pizza),
            Order(new DriveThruOrder(), 4.3m, Item(7, 1, 1.8m), Item(2, 1, 2.5m, 1)),
            Order(new DeliveryOrder { CustomerInfo = customer, CustomerDeliveryAddress = new() { Address = "Elm St" } }, 6m, Item(3, 1, 6m, 1)),
            Order(new DeliveryOrder { CustomerInfo = customer }, 6m, Item(3, 1, 6m, 1)) })
        {
            order.id = (await o.SaveOrder(order)).Id;
            var got = (await o.GetOrder(order.id, order.OrderType)).data;
            // The order number is 1000 plus the order id, and the saved item prices add up to the
            // sub total.
            Assert.Equal(($"{1000 + order.id}", order.SubTotal, order.Amount), (got.OrderNo, got.listItem.Sum(x => x.Price), got.Amount));
        }

        // Order 1 is the first saved order, the DineIn one.
        OrderLockDetails Lock(int staff, int station) => new() { OrderId = 1, OrderType = enumOrderType.DineIn, LockTypeId = 2, LockedByStaffId = staff, LockedOnStationId = station };
        Assert.True((await o.Lock(Lock(2, 1))).status);
        // A second staff is refused, and the message names the holder and the station.
        Assert.EndsWith("by Carl Cashier at station Till 1", (await o.Lock(Lock(1, 2))).message);
        // UnLock takes the order number, not the id.
        Assert.Empty((await o.UnLock("1001")).data);
        await o.Lock(Lock(2, 1));
        // UnLockAll clears the lock taken again above, leaving none.
        Assert.True((await o.UnLockAll(Lock(2, 1))).status && (await o.GetAllLocked("")).data.Count == 0);
        Assert.Equal("Unable to fetch Order Details", (await o.GetOrder(99, enumOrderType.TakeAway)).message);
        Assert.Equal("Unable to unlocked Order 9999", (await o.UnLock("9999")).message);
    }

    [Fact]
    public async Task A_refused_lock_stays_with_its_holder_and_an_edited_order_is_found_by_its_number()
    {
        using var c = await SetUp();
        var o = c.Get<IOrderService>();
        await o.SaveOrder(Order(new DineInOrder(), 9.5m, Item(1, 1, 9.5m)));
        OrderLockDetails Lock(int staff, int station) => new() { OrderId = 1, OrderType = enumOrderType.DineIn, LockTypeId = 2, LockedByStaffId = staff, LockedOnStationId = station };
        Assert.True((await o.Lock(Lock(2, 1))).status);
        // The refused request leaves the lock with staff 2 on station 1, who can still lock again.
        Assert.False((await o.Lock(Lock(1, 2))).status);
        Assert.True((await o.Lock(Lock(2, 1))).status);
        Assert.Equal((2, 1), (await o.GetAllLocked("")).data.Select(x => (x.LockedByStaffId, x.LockedOnStationId)).Single());

        var got = (await o.GetOrder(1, enumOrderType.DineIn)).data;
        got.OrderStatus = enumOrderStatus.CompletedUnsettle; // as the POS sends an edited order
        Assert.True((await o.UpdateOrder(got, got.listItem.ToList(), 2, "stf-0002")).status);
        var m = c.Get<IMenuHttpService>();
        // GetMyOrders shows the number with a leading #, while GetByOrderNo takes it without.
        Assert.Equal("#1001", (await m.GetMyOrders()).data.Single().OrderNo);
        Assert.Equal(6, (await m.GetByOrderNo("1001")).data.Single().OrderStatus);
        Assert.Empty((await m.GetByOrderNo("1002")).data);
    }

    [Fact]
    public async Task An_order_keeps_its_totals_and_rebuilds_item_prices_and_taxes()
    {
        using var c = await SetUp();
        var o = c.Get<IOrderService>();
        var h = new HelperService();
        // 2 x (burger 9.50 + cheese 1), fries 3.50, cola 1.80; 10% off 24.50; VAT of 18.90 + 3.15 + 1.80
        var burger = Item(1, 2, 9.5m);
        burger.listModifier = new() { new() { Id = 2, SyncId = "mod-extra", listChoice = new() { new() { Id = 4, SyncId = "chc-cheese", UnitPrice = 1m } } } };
        var order = Order(new DineInOrder(), 26.3m, burger, Item(2, 1, 3.5m, 2), Item(7, 1, 1.8m));
        // Rate type 1 is a percentage: 10% of 24.50 (26.30 less the 1.80 cola) is 2.45.
        order.discount = new Discount { Id = 1, SyncId = "dsc-ten", RateTypeId = 1, Rate = 10, Amount = h.CalculateDiscount(24.5m, 1, 10) };
        (order.listTax[0].Amount, order.Amount) = (h.RoundOffTwoDecimal(2.385m), 26.24m);
        // Total 26.24 = 26.30 - 2.45 + 2.39 VAT, with 2.385 rounded.
        var saved = await o.SaveOrder(order);
        Assert.Equal((26.3m, 2.39m, 2.45m, 26.24m), (saved.SubTotal, saved.Tax, saved.Discount, saved.Total));
        var got = (await o.GetOrder(1, enumOrderType.DineIn)).data;
        Assert.Equal(new[] { 21m, 3.5m, 1.8m }, got.listItem.Select(x => x.Price));
        Assert.Equal(("@ 10.0%", 2.45m, 2.39m), (got.discount.DisplayName, got.discount.Amount, got.listTax.Single().Amount));

        // adds wings 11 - 2 and a burger, 2 fries, removes the cola: 46.50; 10% off 37.50; VAT of 42.75
        var wings = Item(3, 1, 11m, 2);
        // Rate type 2 takes a flat 2 off the 11.00 wings, so the line is 9.00.
        wings.discount = new Discount { Id = 2, SyncId = "dsc-two", RateTypeId = 2, Rate = 2, Amount = h.CalculateDiscount(11m, 2, 2) };
        // lines keeps GetOrder's order: [1] is the fries and [2] is the cola.
        var lines = got.listItem.Append(wings).Append(Item(1, 1, 9.5m)).ToList();
        (lines[1].Quantity, lines[1].modificationType, lines[2].modificationType) = (2, ModificationType.QuantityModified, ModificationType.Deleted);
        (got.listItem, got.SubTotal, got.Amount, got.listTax[0].Amount, got.discount.Amount) = (new(lines), 46.5m, 47.03m, 4.28m, 3.75m);
        // 46.50 = 21 + 7 + 9 + 9.50. The 10% comes off 37.50, the sum without the wings line.
        // 46.50 - 3.75 + 4.28 = 47.03.
        var updated = (await o.UpdateOrder(got, lines, 2, "stf-0002")).data;
        Assert.Equal((46.5m, 4.28m, 3.75m, 47.03m), (updated.SubTotal, updated.Tax, updated.Discount, updated.Total));
        got = (await o.GetOrder(1, enumOrderType.DineIn)).data;
        // The deleted cola still reads back at 1.80. The fries are 2 x 3.50.
        Assert.Equal(new[] { 21m, 7m, 1.8m, 9m, 9.5m }, got.listItem.OrderBy(x => x.OrderItemId).Select(x => x.Price));
        Assert.All(got.listItem, x => Assert.Equal("tax-vat", Assert.Single(x.listTax).TaxSyncId)); // the burger's VAT once
    }

    [Fact]
    public async Task Lists_and_stats_count_open_and_settled_orders()
    {
        using var c = await SetUp();
        var clock = c.Get<IClockInService>();
        Assert.True((await clock.ClockIn()).status && (await clock.CashierIn(1, "cd-01", 100m)).status);
        var o = c.Get<IOrderService>();
        // The open order is 2 x 1.80 = 3.60, or 3.96 with 10% VAT.
        await o.SaveOrder(Order(new DriveThruOrder(), 3.6m, Item(7, 2, 1.8m)));
        var settled = Order(new TakeAwayOrder { IsWalkIn = true }, 9.5m, Item(1, 1, 9.5m));
        settled.id = (await o.SaveOrder(settled)).Id;
        (settled.Gratuity, settled.listPayment) = (new Gratuity { Amount = 1.5m }, new() { new Payment { Amount = 12m } });
        Assert.True((await o.SettleOrder(settled)).status);

        var m = c.Get<IMenuHttpService>();
        // Both lists show only the open drive thru order, 1001, and leave the settled one out.
        Assert.Equal(new[] { "#1001", "#1001" }, (await m.GetMyOrders()).data.Concat((await m.GetAllOrders()).data).Select(x => x.OrderNo));
        Assert.Equal(3.96m, (await m.GetByOrderNo("1001")).data.Single().Total);
        foreach (var stats in new[] { (await m.GetMyOrdersStat()).data, (await m.GetOrdersStat()).data })
        {
            // in queue, settled: all, dine in, take away, delivery, drive thru
            Assert.Equal("11,00,01,00,10", string.Join(",", stats.Select(x => string.Concat(x.OrderByStatus.Select(s => s.OrderCount)))));
        }
        // 10.45 is the settled order's amount, 9.50 x 1.1.
        Assert.Equal((true, 10.45m, 1.5m), ((await Get<bool>(c, "Menu/HasUnSettledOrders")).data, (await Get<decimal>(c, "Menu/GetMyAllOrdersAmount")).data, (await Get<decimal>(c, "Menu/GetMyTotalGratuity")).data));
    }

    /// <summary>
    /// Each test gets its own StationClients on freshly downloaded store data.
    /// </summary>
    private static async Task<StationClients> SetUp()
    {
        var c = new StationClients();
        await c.SetUpStoreAsync();
        return c;
    }

    // an action no station client calls
    private static async Task<RequestResponse<T>> Get<T>(StationClients c, string path)
    {
        // Copies the station headers the account service sends, since the API refuses requests
        // without them.
        var request = new HttpRequestMessage(HttpMethod.Get, "api/" + path);
        c.Get<IAccountService>().GetHeaders().ToList().ForEach(x => request.Headers.Add(x.Key, x.Value));
        return JsonConvert.DeserializeObject<RequestResponse<T>>(await (await c.Api.CreateClient().SendAsync(request)).Content.ReadAsStringAsync());
    }

    /// <summary>
    /// The order type is the class name less its Order suffix, so DineInOrder gives DineIn. Amount
    /// is the sub total plus 10% VAT, so 9.50 gives 10.45.
    /// </summary>
    private static T Order<T>(T order, decimal subTotal, params OrderItem[] lines) where T : BaseOrder
    {
        (order.OrderType, order.StaffAccessId, order.StaffAccessSyncId, order.StationId, order.StationSyncId) = (Enum.Parse<enumOrderType>(typeof(T).Name[..^5]), 2, "stf-0002", 1, "stn-0001");
        (order.SubTotal, order.Amount, order.listItem, order.listTax) = (subTotal, subTotal * 1.1m, new(lines), new() { new OrderTax { TaxId = 1, TaxSyncId = "tax-vat", Name = "VAT", Amount = subTotal / 10 } });
        return order;
    }

    /// <summary>
    /// Only item 4 is type 4. Every line carries the 10% VAT tax and starts as Inserted.
    /// </summary>
    private static OrderItem Item(int id, int quantity, decimal unitPrice, int sizeId = 0, string sizeSyncId = null) => new OrderItem
    {
        Id = id, SyncId = "itm-" + names[id], itemType = id == 4 ? 4 : 1, meaurementType = measures[id], Quantity = quantity, UnitPrice = unitPrice, SizeId = sizeId,
        SizeSyncId = sizeSyncId, modificationType = ModificationType.Inserted, listTax = new() { new OrderItemTax { ItemId = id, TaxId = 1, TaxSyncId = "tax-vat", Rate = 10 } }
    };
}
