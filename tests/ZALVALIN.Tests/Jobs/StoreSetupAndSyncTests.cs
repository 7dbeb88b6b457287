/*
 * Runs store setup, discount sync and order upload end to end through station clients, against a
 * cloud service whose data comes from a JSON file. Each test creates its own StationClients,
 * disposed when the test ends, and calls SetUpStoreAsync before using any service. The discount
 * test rewrites the shared data file for the length of one sync and restores it in a finally
 * block, so later reads get the original data.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.Tests.Support;

namespace ZALVALIN.Tests.Jobs
{
    /// <summary>
    /// Store setup and sync through the Desktop API and the cloud stand-in, which .ci/run starts on 127.0.0.1:5100
    /// </summary>
    public class StoreSetupAndSyncTests
    {
        [Fact]
        public async Task Store_setup_fills_the_store_database_from_the_cloud()
        {
            using var clients = new StationClients();

            // A wrong password must fail with exactly this status and message; checking them as
            // one tuple reports both together when either differs.
            var wrong = await clients.PostAsync<AuthenticateResponseViewModel>("Account/Login?userName=owner@zalvalin.test&password=wrong", null);
            Assert.Equal((false, "Either email or password is wrong."), (wrong.status, wrong.message));

            await clients.SetUpStoreAsync();

            // The expected values come from the cloud data file: the three table names in this
            // order, a known staff first name and a unit price of 9.5.
            Assert.Equal(new[] { "T1", "T2", "P1" }, (await clients.Get<ITableService>().GetAllTables()).data.Select(x => x.Name));
            Assert.Contains("Carl", (await clients.Get<IAccountService>().GetAllLoginStaff("")).data.Select(x => x.FirstName));
            Assert.Equal(9.5m, (await clients.Get<IMenuHttpService>().GetItemUnitPrice(1, 1, 1)).data);
        }

        [Fact]
        public async Task A_discount_changed_or_added_in_the_cloud_reaches_the_store_by_SyncStation()
        {
            using var clients = new StationClients();
            await clients.SetUpStoreAsync();
            // the stand-in reads its data file on every call
            string file = Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/CloudStandIn/cloud-data.json"), data = File.ReadAllText(file);
            try
            {
                // and a new item discount, its cloud id unlike the store's, for the cashier level
                File.WriteAllText(file, data.Replace("\"Symbol\":\"$\",\"Rate\":2,", "\"Symbol\":\"$\",\"Rate\":3,")   // dsc-two
                    .Replace("\"Discount\": [", "\"Discount\": [{\"Id\":9,\"SyncId\":\"dsc-one\",\"Code\":\"ONE\",\"DiscountLevelId\":2,\"RateTypeId\":2,\"Rate\":1,\"StartTime\":\"00:00:00\",\"EndTime\":\"23:59:59.9999999\",\"IsActive\":true},")
                    .Replace("\"DiscountAccessLevel\": [", "\"DiscountAccessLevel\": [{\"DiscountId\":9,\"DiscountSyncId\":\"dsc-one\",\"LevelId\":3,\"IsActive\":true},"));
                // Each Replace changes the text only if its search string matches the file
                // exactly; the first raises the rate-2 discount to 3. The sync message is shown if
                // the status is false.
                var synced = await clients.Get<ISyncDataService>().SyncStation();
                Assert.True(synced.status, synced.message);
            }
            finally
            {
                // Runs even when the sync throws, so the next read of the file sees the original
                // data again.
                File.WriteAllText(file, data);
            }
            // The check runs after the file is restored, so it reads what the store kept from the
            // sync: the changed discount at rate 3, followed by the new one. The new discount's
            // window of 00:00 to 23:59:59.9999999 covers the whole day, so no time-of-day check
            // excludes it.
            Assert.Equal("TWO 3,ONE 1", string.Join(",", (await clients.Get<IDiscountService>().GetItemDiscount()).data.Select(x => $"{x.Code} {x.Rate:0}")));
        }

        [Fact]
        public async Task A_settled_order_is_uploaded_to_the_cloud()
        {
            using var clients = new StationClients();
            var user = await clients.SetUpStoreAsync();
            var order = new TakeAwayOrder
            {
                OrderType = enumOrderType.TakeAway, StaffAccessId = 2, StaffAccessSyncId = "stf-0002", StationId = 1, StationSyncId = "stn-0001",
                SubTotal = 9.5m, Amount = 10.45m, listTax = new(),
                CustomerInfo = new CustomerInfo { FirstName = "Ann", LastName = "Lee", Phone = "5550142123" },
                listItem = new() { new OrderItem { Id = 7, SyncId = "itm-cola", Name = "Cola", itemType = 1, meaurementType = 1, Quantity = 1, UnitPrice = 9.5m, Price = 9.5m } }
            };
            var orders = clients.Get<IOrderService>();
            var saved = await orders.SaveOrder(order);
            // The saved id is copied back so that SettleOrder and the later upload both refer to
            // the stored order.
            order.id = saved.Id;
            // A single cash payment equal to Amount settles the order in full.
            order.listPayment = new() { new Payment { PaymentMode = PaymentMode.Cash, Amount = 10.45m, ActualSale = 10.45m } };
            Assert.True((await orders.SettleOrder(order)).status);
            var sync = clients.Get<ISyncDataService>();
            // After settling, the order counts as not yet synced, and after a successful upload no
            // such order remains.
            Assert.True(await sync.HasUnSyncedOrders());

            var uploaded = await sync.SyncCloudOnSettleOrder(new SyncOrderRequest { orderId = order.id, StoreSyncId = user.StoreSyncId, Identity = user.Identity, Token = user.Token });

            Assert.True(uploaded.status, uploaded.message);
            Assert.False(await sync.HasUnSyncedOrders());
            // Looks the order up in the cloud by the customer's phone number and matches it on the
            // order number assigned when it was saved.
            var inCloud = await clients.Get<ICustomerInfoService>().GetTopOrdersCloud(user.StoreSyncId, user.Identity, "5550142123");
            Assert.Contains(inCloud.data, x => x.OrderNo == saved.OrderNo);
        }
    }
}
