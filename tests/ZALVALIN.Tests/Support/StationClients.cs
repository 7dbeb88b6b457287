using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.DataAccess.SQLite.UnitOfWork;
using ZALVALIN.Desktop.Api;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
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

        public WebApplicationFactory<Program> Api { get; } = new WebApplicationFactory<Program>();

        public StationClients()
        {
            var services = new ServiceCollection();
            services.Configure<AppSettings>(settings =>
            {
                settings.cloudApiBaseUrl = "http://localhost/api";
                settings.ClientSettings = new AppSettings.Settings { HeaderKeyForStoreIdentity = "StoreIdentity" };
            });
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

        public T Get<T>() => provider.GetRequiredService<T>();

        /// <summary>
        /// The headers of a logged-in staff on a station, which the clients then send
        /// </summary>
        public void SignIn(ModuleStation station, AuthenticateStaffResponseViewModel staff)
        {
            ((AccountService)Get<IAccountService>()).SetAuthHeaders(station, staff);
        }

        public void Dispose()
        {
            provider.Dispose();
            Api.Dispose();
        }
    }
}
