/*
 * Hosts the Desktop API in-process with WebApplicationFactory and registers the station clients
 * over an HttpClient from that factory, so every client call goes through real routing and
 * controllers. The constructor deletes the store database first, so each instance starts empty.
 * SetUpStoreAsync then logs in to the cloud, activates station 1, downloads the master data and
 * signs staff 2222 in. The clients are singletons of one provider, so SignIn changes who every
 * later call acts for. Dispose releases the provider and then the API.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Text;
using ZALVALIN.Common.Models;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.DataAccess.SQLite.UnitOfWork;
using ZALVALIN.Desktop.Api;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.Services.Common;
using ZALVALIN.Services.Station;

namespace ZALVALIN.Tests.Support
{
    /// <summary>
    /// The Desktop API in-process and the station clients (ZALVALIN.Services.Station) registered over an HttpClient to it,
    /// as the POS client registers them.
    /// </summary>
    public sealed class StationClients : IDisposable
    {
        private readonly ServiceProvider provider;

        /// <summary>
        /// The factory is created at once, but the server starts only on first use, such as
        /// CreateClient.
        /// </summary>
        public WebApplicationFactory<Program> Api { get; } = new WebApplicationFactory<Program>();

        public StationClients()
        {
            // Must run before the API opens the database, so the store is rebuilt from nothing.
            DeleteStoreDatabase();
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                // The cloud base URL also points at the in-process API, since the factory's
                // clients answer on localhost.
                settings.cloudApiBaseUrl = "http://localhost/api";
                settings.ClientSettings = new AppSettings.Settings { HeaderKeyForStoreIdentity = "StoreIdentity" };
            });
            // All clients share one HttpClientService; resolving it creates the factory client and
            // so starts the API.
            services.AddSingleton<IHttpClientService>(s => new HttpClientService(Api.CreateClient(), s.GetRequiredService<IOptions<AppSettings>>()));
            services.AddDbContext<StationDbContext>();
            services.AddScoped<IUnitOfWorkStation>(s => new UnitOfWorkStation(s.GetRequiredService<StationDbContext>(), null));
            services.AddSingleton<IAccountService, AccountService>();
            services.AddSingleton<IStoreService, StoreService>();
            services.AddSingleton<ISyncDataService, SyncDataService>();
            services.AddSingleton<IClockInService, ClockInService>();
            services.AddSingleton<IMenuHttpService, MenuHttpService>();
            services.AddSingleton<IOrderService, OrderService>();
            services.AddSingleton<ISlipHttpService, SlipHttpService>();
            services.AddSingleton<ITableService, TableService>();
            services.AddSingleton<ICustomerInfoService, CustomerInfoService>();
            services.AddSingleton<IDiscountService, DiscountService>();
            provider = services.BuildServiceProvider();
        }

        /// <summary>
        /// Closes every pooled connection to the store database (EF's and sqlite-net's) and deletes its files, WAL included
        /// </summary>
        public static string DeleteStoreDatabase()
        {
            // Both connection pools are cleared first, so no open handle keeps the files in use
            // during deletion.
            SQLite.SQLiteAsyncConnection.ResetPool();
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // CreateDirectory returns the folder whether or not it exists yet, so a first run
            // works too.
            string folder = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "ZALVALIN.Desktop.Api", "Assets", "data", "database")).FullName;
            // The pattern takes the database file together with its -wal and -shm files.
            foreach (var file in Directory.GetFiles(folder, "StoreDb.db*"))
            {
                File.Delete(file);
            }
            return folder;
        }

        /// <summary>
        /// Throws when T is not registered.
        /// </summary>
        public T Get<T>() => provider.GetRequiredService<T>();

        /// <summary>
        /// The headers of a logged-in staff on a station, which the clients then send
        /// </summary>
        public void SignIn(ModuleStation station, AuthenticateStaffResponseViewModel staff)
        {
            ((AccountService)Get<IAccountService>()).SetAuthHeaders(station, staff);
        }

        /// <summary>
        /// Store setup as a station does it, against the cloud stand-in on 127.0.0.1:5100: the owner logs in, picks the store,
        /// activates station 1 (the server) and downloads the master data into the store database; then staff 2222 is signed in.
        /// </summary>
        public async Task<AuthenticateResponseViewModel> SetUpStoreAsync()
        {
            // The credentials travel only in the query string, with the body null.
            var user = (await PostAsync<AuthenticateResponseViewModel>("Account/Login?userName=owner@zalvalin.test&password=Zalvalin%232024", null)).data;
            // Single requires that the owner has exactly one store, and the first module is used.
            var store = (await PostAsync<List<StoreViewModel>>("Store/GetStores", user)).data.Single();
            var module = (await PostAsync<List<StoreModuleViewModel>>("Store/GetStoreModules", user)).data.First();
            var activated = await PostAsync<string>("Store/ActivateStoreStation", new ActivateStoreStationRequest
            {
                StationId = 1, StationSyncId = "stn-0001", PosModuleId = int.Parse(module.ModuleId), Name = "Till 1", UDID = "dev-test",
                IP = "127.0.0.1:5000", ServerIP = "127.0.0.1:5000", ServerUDID = "dev-test", StoreId = user.StoreId, StoreSyncId = store.StoreId, Token = user.Token
            });
            // Setup stops at once with the API's message if activation is refused.
            Assert.True(activated.status, activated.message);
            (user.StationId, user.StationSyncId, user.PosModuleId, user.Identity) = (1, "stn-0001", int.Parse(module.ModuleId), "dev-test");

            var account = (AccountService)Get<IAccountService>();
            // Cloud headers are set for SetupStation's download, and the station headers only
            // after it, ahead of the staff login.
            account.SetCloudHeaders();
            var setup = await Get<ISyncDataService>().SetupStation(user);
            Assert.True(setup.status, setup.message);

            var station = new ModuleStation { id = 1, syncId = "stn-0001", StoreId = user.StoreId, StoreSyncId = user.StoreSyncId };
            account.SetStationHeaders(station);
            // Signs 2222 in for the clients. The returned user keeps its token and identity for
            // later cloud sync calls.
            SignIn(station, (await Get<IAccountService>().LoginStaff("2222")).data);
            return user;
        }

        /// <summary>
        /// A call the station makes with the Cloud request type, where no station client has the route
        /// </summary>
        public async Task<RequestResponse<T>> PostAsync<T>(string path, object body)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "api/" + path) { Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") };
            request.Headers.Add("RequestType", "Cloud");
            var response = await Api.CreateClient().SendAsync(request);
            // The body is parsed whatever the status code, so a failed call returns status and
            // message instead of throwing.
            return JsonConvert.DeserializeObject<RequestResponse<T>>(await response.Content.ReadAsStringAsync());
        }

        public void Dispose()
        {
            // The provider goes first, releasing the shared HttpClientService before the server it
            // talks to.
            provider.Dispose();
            Api.Dispose();
        }
    }
}
