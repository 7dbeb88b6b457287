/*
 * Exercises staff login and logout, cashier and staff-bank clock-ins, tables, staff-level
 * discounts and store info through the station clients on a freshly set-up store. SetUpAsync
 * returns clients with the store set up and passcode 2222 signed in. SignInAsync switches the
 * clients to another staff on the same station, which is how a test acts as different staff in
 * turn. Db opens its own scope on the API's services to read the store database directly, so
 * writes made through the clients can be checked row by row.
 */
using Microsoft.Extensions.DependencyInjection;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.Tests.Support;

namespace ZALVALIN.Tests.Jobs
{
    /// <summary>
    /// Staff, clock-in, tables, discounts and store info through the station clients on the set-up store (2222 signed in on Till 1)
    /// </summary>
    public class StaffClockInTablesDiscountStoreTests
    {
        /// <summary>
        /// Matches the station that SetUpStoreAsync activates, so switching staff keeps sending the
        /// same station.
        /// </summary>
        private static readonly ModuleStation Till1 = new() { id = 1, syncId = "stn-0001", StoreId = 1, StoreSyncId = "ZLV-ST-0001" };

        /// <summary>
        /// The caller owns the returned clients and disposes them with using.
        /// </summary>
        private static async Task<StationClients> SetUpAsync()
        {
            var clients = new StationClients();
            await clients.SetUpStoreAsync();
            return clients;
        }

        /// <summary>
        /// Logs the passcode in through the API, then makes the returned staff the one the clients
        /// act for.
        /// </summary>
        private static async Task SignInAsync(StationClients clients, string passcode) =>
            clients.SignIn(Till1, (await clients.Get<IAccountService>().LoginStaff(passcode)).data);

        /// <summary>
        /// The scope, and with it the context, is disposed before returning, so read must produce a
        /// finished result, as Single and Count do.
        /// </summary>
        private static T Db<T>(StationClients clients, Func<StoreDbContext, T> read)
        {
            using var scope = clients.Api.Services.CreateScope();
            return read(scope.ServiceProvider.GetRequiredService<StoreDbContext>());
        }

        [Fact]
        public async Task Staff_log_in_by_passcode_and_out()
        {
            using var clients = await SetUpAsync();
            var account = clients.Get<IAccountService>();

            // A lookup by passcode does not log the staff in: 1111 is missing from the logged-in
            // list that follows.
            Assert.Equal("Maria Manager", (await account.GetStaffByPassCode("1111")).data.DisplayName);
            Assert.True((await account.LoginStaff("3333")).status);
            var logged = (await account.GetAllLoginStaff("")).data;
            // Staff 2222 from setup and 3333 are logged in, and the list must come back in this
            // order.
            Assert.Equal(new[] { "Carl", "Wendy" }, logged.Select(x => x.FirstName));
            // The photo comes back as a full path under the app's Assets/Upload folder.
            Assert.Equal(Path.Combine(AppContext.BaseDirectory, "Assets", "Upload", "staff.png"), logged[0].Photo);

            // LogoutStaff returns the staff still logged in. Logout then signs off the last one,
            // so the list ends empty with a message matched word for word.
            Assert.Equal(new[] { "Carl" }, (await account.LogoutStaff(new List<string> { "3" })).data.Select(x => x.FirstName));
            Assert.True((await account.Logout(new StationAuthenticationRequest { Id = 1, StaffAccessId = 2 })).status);
            var none = await account.GetAllLoginStaff("");
            Assert.Equal((0, "There is no staff currently login"), (none.data.Count, none.message));
        }

        [Fact]
        public async Task A_passcode_finds_one_staff_logged_in_on_one_station_at_a_time()
        {
            using var clients = await SetUpAsync();
            var account = clients.Get<IAccountService>();
            var unknown = await account.GetStaffByPassCode("9999");
            Assert.Equal((false, "Unable to fetch Staff Details"), (unknown.status, unknown.message));
            var invalid = await account.LoginStaff("9999");
            Assert.Equal((false, "Invalid Staff Login"), (invalid.status, invalid.message));

            // With station 2's headers, 2222 is refused while still logged in on Till 1, and is
            // accepted once LogoutStaff frees it. The staff list then shows the new station.
            account.SetStationHeaders(new ModuleStation { id = 2, syncId = "stn-0002" });
            var elsewhere = await account.LoginStaff("2222");
            Assert.False(elsewhere.status);
            Assert.StartsWith("You are already login to station (Till 1)", elsewhere.message);
            Assert.True((await account.LogoutStaff("2")).status);
            Assert.True((await account.LoginStaff("2222")).status);
            Assert.Equal("Till 2", (await account.GetAllLoginStaff("Carl")).data.Single().LogInStation);
        }

        [Fact]
        public async Task A_cashier_clocks_in_and_opens_and_closes_the_till()
        {
            using var clients = await SetUpAsync();
            var clockIn = clients.Get<IClockInService>();
            // Two drawers exist, and the single-drawer call answers cd-01.
            Assert.Equal(new[] { "cd-01", "cd-02" }, (await clockIn.GetCashDrawers()).data.Select(x => x.SyncId));
            Assert.Equal("cd-01", (await clockIn.GetCashDrawer()).data.SyncId);

            // The steps run in order: clock in, then cash in on a drawer with the opening amount.
            // That opens the store, and CashierOut closes it again, as the checks after it show.
            Assert.True((await clockIn.ClockIn()).data);
            Assert.True((await clockIn.CashierIn(1, "cd-01", 150.25m)).data);
            Assert.True((await clockIn.CheckIsStoreOpen()).data);
            Assert.Equal(150.25m, (await clockIn.GetStaffCashierInDetails()).data.Amount);
            Assert.Equal("stf-0002", (await clockIn.GetCashierInDetails()).data.Single().AccessSyncId);
            Assert.True((await clockIn.CheckIsDayShiftOver()).data);
            // Cash in hand, short amount and reason are given at cash-out; 150.25 minus 10 short
            // is the 140.25 in hand. All of it lands on the one cash-in log.
            Assert.True((await clockIn.CashierOut(140.25m, 10m, "short")).data);

            Assert.False((await clockIn.CheckIsStoreOpen()).data);
            // After cashing out, no current clock-in details are returned.
            Assert.Null((await clockIn.GetClockInDetails()).data);
            var log = Db(clients, db => db.StaffCashInLogs.Single());
            Assert.Equal((150.25m, 140.25m, 10m, "short"), (log.Amount, log.CashInHand, log.ShortAmount, log.ShortReason));
        }

        [Fact]
        public async Task Clock_ins_are_kept_once_shift_end_waits_for_banks_and_outs_are_kept()
        {
            using var clients = await SetUpAsync();
            var clockIn = clients.Get<IClockInService>();
            await SignInAsync(clients, "1111");
            Assert.True((await clockIn.CashierIn(2, "cd-02", 100m)).data);
            await SignInAsync(clients, "3333");
            Assert.True((await clockIn.ClockIn()).data);
            // A second ClockIn still reports true, yet at the end exactly one clock-in log carries
            // an out time.
            Assert.True((await clockIn.ClockIn()).data);
            Assert.True((await clockIn.StaffBankIn(2, 50.5m)).data);
            // A second staff bank for the same staff is refused, with data and status both false.
            var again = await clockIn.StaffBankIn(2, 60m);
            Assert.Equal((false, false, "Unable to Staff Bank In"), (again.data, again.status, again.message));
            await SignInAsync(clients, "1111");
            // While the staff bank of 3333 is open, the cashier's shift end is pending; closing
            // the bank clears it.
            Assert.True((await clockIn.IsPendingShiftEnd()).data);

            await SignInAsync(clients, "3333");
            Assert.True((await clockIn.StaffBankOut(48.5m, 2m, "change")).data);
            await SignInAsync(clients, "1111");
            Assert.False((await clockIn.IsPendingShiftEnd()).data);
            Assert.True((await clockIn.CashierOut(90m, 10m, "short")).data);

            Assert.Equal(1, Db(clients, db => db.StaffClockInLogs.Count(x => x.OutTime != null)));
            var bank = Db(clients, db => db.StaffBankLogs.Single());
            Assert.Equal((50.5m, 48.5m, 2m, "change"), (bank.Amount, bank.CashInHand, bank.ShortAmount, bank.ShortReason));
            Assert.Equal(90m, Db(clients, db => db.StaffCashInLogs.Single(x => x.OutTime != null).CashInHand));
        }

        [Fact]
        public async Task Tables_come_all_and_by_group()
        {
            using var clients = await SetUpAsync();
            var tables = clients.Get<ITableService>();
            var groups = (await tables.GetGroups()).data;
            Assert.Equal(new[] { "Main Hall", "Patio" }, groups.Select(x => x.Name));
            // The first group holds T1 and T2, and the full list adds P1 after them.
            Assert.Equal(new[] { "T1", "T2" }, (await tables.GetTableByGroup(groups[0].Id)).data.Select(x => x.Name));
            Assert.Equal(new[] { "T1", "T2", "P1" }, (await tables.GetAllTables()).data.Select(x => x.Name));
        }

        /// <summary>
        /// Each passcode sees only the discount codes of its staff level: 1111 sees both, 2222 only
        /// the item discount, 3333 none. An empty list joins to an empty string.
        /// </summary>
        [Theory]
        [InlineData("1111", "TEN", "TWO")]
        [InlineData("2222", "", "TWO")]
        [InlineData("3333", "", "")]
        public async Task Discounts_are_those_of_the_staff_level(string passcode, string order, string item)
        {
            using var clients = await SetUpAsync();
            await SignInAsync(clients, passcode);
            var discounts = clients.Get<IDiscountService>();
            Assert.Equal(order, string.Join(",", (await discounts.GetOrderDiscount()).data.Select(x => x.Code)));
            Assert.Equal(item, string.Join(",", (await discounts.GetItemDiscount()).data.Select(x => x.Code)));
        }

        [Fact]
        public async Task Store_info_and_void_reasons()
        {
            using var clients = await SetUpAsync();
            var store = clients.Get<IStoreService>();
            // Void reasons are expected in the order stored, and the store info is fetched for
            // Till 1.
            Assert.Equal(new[] { "Customer changed mind", "Wrong item", "Kitchen error" }, (await store.GetVoidReason()).data.Select(x => x.Name));
            var info = (await store.GetStoreAdditionalInfo(Till1)).data;
            Assert.Equal(("Zalvalin Bistro", "logo.png"), (info.name, info.logo));
        }
    }
}
