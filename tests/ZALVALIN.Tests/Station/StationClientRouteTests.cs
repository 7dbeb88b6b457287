/*
 * Checks that each station client's route reaches a controller and that its answer deserializes.
 * No store is set up, so each client is called once against an empty database. Success is the
 * exact message, or the empty result, coming back. The second test points HttpClientService at a
 * closed local port to see what failed connections return.
 */
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.Services.Common;
using ZALVALIN.Tests.Support;

namespace ZALVALIN.Tests.Station
{
    public class StationClientRouteTests
    {
        [Fact]
        public async Task Each_station_client_reaches_its_controller_and_reads_its_answer()
        {
            using var clients = new StationClients();
            // SignIn only sets the headers, so every call answers from an empty store.
            clients.SignIn(new ModuleStation { id = 1, syncId = "station-1", StoreId = 1, StoreSyncId = "store-1" },
                new AuthenticateStaffResponseViewModel { id = 1, syncId = "staff-1" });

            // Messages are compared character for character, so any change of wording in the API
            // breaks these checks.
            Assert.Equal("Either this user is ot logi or doesn't exists", (await clients.Get<IAccountService>().GetAllLoginStaff("nobody")).message);
            Assert.Equal("Item Void Reasons fetched successfullys", (await clients.Get<IStoreService>().GetVoidReason()).message);
            Assert.Equal("Cash Drawers Details fetched Successfully", (await clients.Get<IClockInService>().GetCashDrawers()).message);
            Assert.Equal("Dine In Tables Group fetched Successfully", (await clients.Get<ITableService>().GetGroups()).message);
            Assert.Equal("Order Level Discount Fetched Successfull", (await clients.Get<IDiscountService>().GetOrderDiscount()).message);
            Assert.Equal("Unable to fetch Customer Basic Info", (await clients.Get<ICustomerInfoService>().GetBasicInfo("0000")).message);
            Assert.Equal("Unable to fetch Default Printers", (await clients.Get<ISlipHttpService>().GetDefaultPrinter()).message);
            Assert.Equal("Order Details by Order No Fetched Successfully", (await clients.Get<IMenuHttpService>().GetByOrderNo("NO-SUCH-ORDER")).message);
            // The order and sync clients answer with an empty list and null rather than with a
            // message.
            Assert.Empty((await clients.Get<IOrderService>().GetAllLocked(null)).data);
            Assert.Null(await clients.Get<ISyncDataService>().GetSyncDetails());
        }

        [Fact]
        public async Task An_unreachable_server_answers_with_the_code_that_opens_the_reset_server_screen()
        {
            // Port 1 on loopback is expected to refuse the connection, so no server is needed.
            var http = new HttpClientService(new HttpClient(), Options.Create(new AppSettings()));
            var answer = await http.PostItemAsync<RequestResponse<bool>, AuthenticateResponseViewModel>(new(), "http://127.0.0.1:1/api/SyncData/SetupStation");
            // A POST that cannot connect comes back as a failed response carrying the
            // UnReachableHost code instead of throwing.
            Assert.Equal((false, (int)AppErrorCode.UnReachableHost), (answer.status, answer.errorCode));
            // A GET to the same closed port yields null.
            Assert.Null(await http.GetItemAsync<List<ZALVALIN.Domain.Common.Entities.Cloud.Order>>("http://127.0.0.1:1/api/Customer/GetTopOrders"));
        }
    }
}
