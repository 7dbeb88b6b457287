/*
 * Drives kitchen, customer and shift-end slips, print-status counts and customer lookups through
 * the station clients on a freshly set-up store. Raw printer output is checked by catching it on a
 * local TCP listener. Each test builds its own StationClients and runs SetUpStoreAsync first.
 * Orders are built with New, TakeAway and Item so that totals and tax agree. Text flattens a slip
 * to its printable lines for pattern checks, while PrintAsync returns the raw ESC/POS stream. The
 * customer test uploads the settled order with SyncCloudOnSettleOrder before the cloud lookups,
 * and those lookups depend on that order of calls.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.Tests.Support;
using Order = ZALVALIN.Domain.Common.Entities.Desktop.Order;

namespace ZALVALIN.Tests.Jobs;

// slips and printing, customers
public class SlipCustomerTests
{
    // ESC/POS (PrinterCommand): ESC ! 16 / ESC ! 0, ESC a 1 + GS G 1, GS V 0
    private const string DoubleHeight = "\u001B!\u0010", Cancel = "\u001B!\0", CenterBold = "\u001Ba\u0001\u001DG\u0001", Cut = "\u001DV\0";

    /// <summary>
    /// Price is the line total, unit price times quantity, so 2 at 9.5 gives 19.0. The line is
    /// flagged modified and is Inserted unless a type is passed; the update test passes None and
    /// Deleted to get a line left off and a line voided.
    /// </summary>
    private static OrderItem Item(int id, string name, int qty, decimal price, ModificationType type = ModificationType.Inserted) =>
        new() { Id = id, Name = name, Quantity = qty, UnitPrice = price, Price = price * qty, modificationType = type, IsModified = true };

    /// <summary>
    /// Stamps the order with staff 2 and station 1, the sync ids that SetUpStoreAsync activates and
    /// signs in with. Amount is the subtotal plus 10 percent, and one VAT line carries that 10
    /// percent. For example, one line of 19.00 gives VAT 1.90 and Amount 20.90, the totals the
    /// customer slip test expects.
    /// </summary>
    private static T New<T>(T order, string phone, params OrderItem[] items) where T : BaseOrder
    {
        (order.StaffAccessId, order.StaffAccessSyncId, order.StationId, order.StationSyncId) = (2, "stf-0002", 1, "stn-0001");
        (order.SubTotal, order.Amount, order.listItem) = (items.Sum(x => x.Price), items.Sum(x => x.Price) * 1.1m, new(items));
        order.listTax = new() { new OrderTax { TaxId = 1, Name = "VAT", Amount = order.SubTotal * 0.1m } };
        var customer = new CustomerInfo { FirstName = "Ann", Phone = phone };
        // Only take-away and delivery orders get the customer, and delivery also gets an address;
        // a dine-in order is left without either.
        if (order is TakeAwayOrder takeAway) takeAway.CustomerInfo = customer;
        if (order is DeliveryOrder delivery) (delivery.CustomerInfo, delivery.CustomerDeliveryAddress) = (customer, new() { Address = "1 Elm St" });
        return order;
    }

    /// <summary>
    /// Uses a fixed phone. Tests that need a customer of their own call New with their own phone
    /// instead.
    /// </summary>
    private static TakeAwayOrder TakeAway(params OrderItem[] items) => New(new TakeAwayOrder { OrderType = enumOrderType.TakeAway }, "5550142123", items);

    /// <summary>
    /// Keeps only the lines flagged isPrint and joins them with newlines, so patterns can match
    /// across lines but never see lines marked not to print.
    /// </summary>
    private static string Text(List<PrinterContent> slip) => string.Join("\n", slip.Where(x => x.isPrint).Select(x => x.content));

    // the bytes EPSONTMm30Printer sends to 127.0.0.1:9100, the test's own listener
    private static async Task<string> PrintAsync(List<PrinterContent> slip)
    {
        // The port is fixed, so only one PrintAsync can listen at a time.
        using var listener = new TcpListener(IPAddress.Loopback, 9100);
        listener.Start();
        // Accepting starts before Print is called, so the connection is taken as soon as it
        // arrives. Reading to the end completes only when the printer side closes the connection.
        // ASCII decoding keeps each control byte as one char for the comparisons.
        var received = Task.Run(async () => Encoding.ASCII.GetString(await new StreamContent((await listener.AcceptTcpClientAsync()).GetStream()).ReadAsByteArrayAsync()));
        Assert.True(new EPSONTMm30Printer().Print(slip, "127.0.0.1"));
        // Fails after five seconds instead of hanging if no connection or no end of stream
        // arrives.
        return await received.WaitAsync(TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Saves a burger and a cola and resolves a printer for each item. The slip is built for that
    /// printer, and it holds the burger line but not the cola.
    /// </summary>
    [Fact]
    public async Task Kitchen_slip_of_a_saved_order_prints_on_its_printer()
    {
        using var clients = new StationClients();
        await clients.SetUpStoreAsync();
        var (slips, orders) = (clients.Get<ISlipHttpService>(), clients.Get<IOrderService>());
        var order = TakeAway(Item(1, "Classic Burger", 2, 9.5m), Item(7, "Cola", 1, 1.8m));
        var saved = await orders.SaveOrder(order);

        Assert.Equal("Kitchen", (await slips.GetDefaultPrinter()).data.name);
        var itemPrinters = await slips.GetItemsPrinter("1,7");
        // Assert.Single checks that items 1 and 7 resolve to exactly one distinct printer and
        // passes that printer on.
        var slip = await orders.GetKitchenSlip(order, saved, Assert.Single(slips.GetItemUniquePrinter(itemPrinters)), itemPrinters, SlipType.New);
        var bytes = await PrintAsync(slip);

        Assert.Contains(DoubleHeight + "#" + saved.OrderNo + "\n" + Cancel, bytes);
        // Each column starts with the centred-bold sequence. The quantity is right-aligned in six
        // characters, so 2 becomes five spaces and then 2.
        Assert.Contains(CenterBold + " Qty.  Item\n" + CenterBold + "     2" + CenterBold + "  Classic Burger\n", bytes);
        Assert.DoesNotContain("Cola", bytes);
        // The stream must end with the cut command followed by one newline.
        Assert.EndsWith(Cut + "\n", bytes);
        // The listener was disposed when PrintAsync returned, so this Print finds nothing on the
        // port and returns false instead of throwing.
        Assert.False(new EPSONTMm30Printer().Print(slip, "127.0.0.1")); // offline
    }

    /// <summary>
    /// Passes a hand-built printer and an unsaved Order numbered 1234, so these slips need no order
    /// saved first.
    /// </summary>
    [Fact]
    public async Task Kitchen_slips_per_order_type_on_update_and_void()
    {
        using var clients = new StationClients();
        await clients.SetUpStoreAsync();
        var (orders, kitchen, db) = (clients.Get<IOrderService>(), new printer { name = "Kitchen", ip = "127.0.0.1" }, new Order { OrderNo = "1234" });
        var itemPrinters = await clients.Get<ISlipHttpService>().GetItemsPrinter("1,2,3");
        async Task<string> Slip(BaseOrder order) => Text(await orders.GetKitchenSlip(New(order, "5550100001", Item(1, "Burger", 1, 9.5m)), db, kitchen, itemPrinters, SlipType.New));

        // A dine-in slip carries the table and guest count, and a delivery slip carries the phone
        // and address that New set.
        Assert.Contains("Table: T1\n  Guest: 2", await Slip(new DineInOrder { OrderType = enumOrderType.DineIn, TableName = "T1", Guest = "2" }));
        Assert.Contains("Customer Phone: 5550100001\n  Address: 1 Elm St", await Slip(new DeliveryOrder { OrderType = enumOrderType.Delivery }));

        // update: an unchanged item (None, VoidOrder's value) stays off, a deleted one is VOID
        var update = TakeAway(Item(1, "Burger", 1, 9.5m, ModificationType.None), Item(2, "Fries", 1, 2.5m, ModificationType.Deleted), Item(3, "Wings", 1, 6m));
        // Only changed lines print: Fries is Deleted and shows VOID after its quantity, Wings is
        // Inserted and prints as new, and the None burger is left out.
        var text = Text(await orders.GetKitchenSlipOnOrderUpdate(update, db, kitchen, itemPrinters));
        Assert.Contains("     1\n  Fries     VOID\n     1\n  Wings\n", text);
        Assert.DoesNotContain("Burger", text);
        // The void slip takes its number from the order itself, so the number is set before the
        // call.
        update.OrderNo = "1234";
        Assert.Matches("#1234[\\s\\S]*Whole Order VOID", Text(await orders.GetVoidOrderKitchenSlip(update)));
    }

    [Fact]
    public async Task Customer_and_shift_end_slips()
    {
        using var clients = new StationClients();
        await clients.SetUpStoreAsync();
        var orders = clients.Get<IOrderService>();
        var text = Text(await orders.GetCustomerSlip((await orders.SaveOrder(TakeAway(Item(1, "Classic Burger", 2, 9.5m)))).Id, enumOrderType.TakeAway));
        // The figures trace New's arithmetic: a subtotal of 19.00, VAT at 10% of 1.90, and a total
        // of 20.90.
        Assert.Matches("Price\\n     2\\n  Classic Burger +19\\.00\\n[\\s\\S]*Sub Total +19\\.00\\n.*\\n +VAT @10% +1\\.90\\n +Total +20\\.90", text);

        // Runs the same checks over three shift-end slip kinds, each with its own title. Two of
        // them get an empty short/over label before use.
        foreach (var (shiftEnd, title) in new (ShiftEndSlip, string)[] { (new CashierShiftEndSlip(), "CASHIER CLOSING"),
            (new StaffBankShiftEndSlip { cashShortOverAmountLabel = "" }, "STAFF BANK CLOSING"), (new CashierShiftEndStoreCloseSlip { cashShortOverAmountLabel = "" }, "OTHER CASHIER") })
        {
            (shiftEnd.staffName, shiftEnd.startAmount, shiftEnd.listSale) = ("Carl", 100, new() { new() { PaymentModeName = "Cash", Amount = 20.9m } });
            text = Text((await clients.Get<ISlipHttpService>().GetShiftEndSlip(shiftEnd)).data);
            Assert.Contains(title, text);
            // Amounts are right-aligned behind their labels with fixed runs of spaces: 20 after
            // START AMOUNT and 29 after Cash.
            Assert.Matches("  START AMOUNT {20}100\\.00\\n[\\s\\S]*  Cash {29}20\\.90\\n", text);
        }
    }

    [Fact]
    public async Task Print_status_decides_the_not_printed_count()
    {
        using var clients = new StationClients();
        await clients.SetUpStoreAsync();
        var slips = clients.Get<ISlipHttpService>();
        var ids = new List<int>();
        for (int i = 0; i < 3; i++) ids.Add((await clients.Get<IOrderService>().SaveOrder(TakeAway(Item(1, "Burger", 1, 9.5m), Item(7, "Cola", 1, 1.8m)))).Id);
        foreach (var id in ids) await slips.UpdatePrintable(id);
        // Three orders, each with two items marked printable, show up in the count for both
        // arguments.
        Assert.Equal((3, 3), (await slips.GetOrderNotPrintCount(1), await slips.GetOrderNotPrintCount(3))); // all, the staff's

        await slips.UpdateItemsPrintable(new OrderPrintableItem { orderId = ids[0], listItem = "1,7" });
        await slips.UpdateItemsPrinted(new OrderPrintableItem { orderId = ids[0], listItem = "1" });
        await slips.UpdatePrintStatus(ids[0]);
        await slips.CancelPrint(new[] { ids[1] });
        // Order one had item 1 printed and its status updated, and order two was cancelled, so
        // only one order still counts.
        Assert.Equal(1, await slips.GetOrderNotPrintCount(1));
        await slips.UpdateNotPrintable(ids[2]);
        // Marking the third order not printable empties the count, so the one order left before
        // was the third.
        Assert.Equal(0, await slips.GetOrderNotPrintCount(3));

        using var scope = clients.Api.Services.CreateScope();
        // The items are read straight from the store database in a fresh scope and ordered by item
        // id, burger 1 before cola 7. Both are printable, and only the burger is printed.
        var items = scope.ServiceProvider.GetRequiredService<StoreDbContext>().OrderItem.Where(x => x.OrderId == ids[0]).OrderBy(x => x.itemId).ToList();
        Assert.Equal(new[] { (true, true), (true, false) }, items.Select(x => (x.IsPrintable, x.IsPrinted)));
    }

    [Fact]
    public async Task Customers_local_and_cloud()
    {
        using var clients = new StationClients();
        var user = await clients.SetUpStoreAsync();
        // A random seven-digit suffix gives each run a phone no earlier order used.
        var (customers, orders, phone) = (clients.Get<ICustomerInfoService>(), clients.Get<IOrderService>(), "555" + Random.Shared.Next(1000000, 9999999));
        var order = New(new DeliveryOrder { OrderType = enumOrderType.Delivery }, phone, Item(7, "Cola", 1, 1.8m));
        var saved = await orders.SaveOrder(order);

        var basic = (await customers.GetBasicInfo(phone)).data;
        basic.FirstName = "Anna";
        await customers.UpdateBasicInfo(basic);
        Assert.Equal("Anna", (await customers.GetBasicInfo(phone)).data.FirstName);
        // The saved delivery order is linked to the customer record that the phone lookup found.
        Assert.Equal(basic.Id, (await customers.GetOrderCustomerInfo(saved.Id)).data.CustomerId);

        (order.id, order.listPayment) = (saved.Id, new() { new Payment { PaymentMode = PaymentMode.Cash, Amount = order.Amount, ActualSale = order.Amount } });
        // Settling reuses the saved id and pays the whole Amount in cash.
        Assert.True((await orders.SettleOrder(order)).status);
        // After settling, the customer has one order, this one, and the address New gave the
        // delivery.
        Assert.Equal(1, (await customers.GetHistoricInfo(basic.Id)).data.TotalOrders);
        Assert.Equal(saved.OrderNo, Assert.Single((await customers.GetTopOrders(basic.Id)).data).OrderNo);
        Assert.Equal("1 Elm St", Assert.Single((await customers.GetDeliveryAddress(basic.Id)).data).Address);

        var (store, device) = (user.StoreSyncId, user.Identity);
        // Uploads the settled order. The cloud lookups that follow go by store, device identity
        // and phone and must see the renamed first name.
        await clients.Get<ISyncDataService>().SyncCloudOnSettleOrder(new SyncOrderRequest { orderId = saved.Id, StoreSyncId = store, Identity = device, Token = user.Token });
        Assert.Equal("Anna", (await customers.GetBasicInfoCloud(store, device, phone)).data.FirstName);
        Assert.Equal(1, (await customers.GetHistoricInfoCloud(store, device, phone)).data.TotalOrders);
        Assert.Contains((await customers.GetTopOrdersCloud(store, device, phone)).data, x => x.OrderNo == saved.OrderNo);
    }
}
