/*
 * Extension methods on IHostBuilder register the POS app's JSON configuration, Serilog logging,
 * domain services, state stores, views, SQLite database, licencing helpers and HTTP client with
 * the generic host. Each method only queues a callback and returns the same builder, so the calls
 * can be chained. The queued callbacks run when the host is built, not when the method is called.
 * AddAppServices and AddAppStateManager also register Func delegates that map an enumOrderType or
 * printer model to an instance resolved from the container. These delegates return null for any
 * key they do not handle, so callers must check the result.
 */
namespace ZALVALIN.POS.Windows.HostBuilders
{
    using AutoMapper;
    using ZALVALIN.Domain.Common.Interfaces.Services;
    using ZALVALIN.Domain.Common.Models;
    using ZALVALIN.Domain.Desktop;
    using ZALVALIN.Domain.Desktop.Interfaces;
    using ZALVALIN.Domain.Desktop.Interfaces.Services;
    using ZALVALIN.Domain.Desktop.Models;
    using ZALVALIN.Domain.Station.Interfaces.Services;
    using ZALVALIN.Licencing;
    using ZALVALIN.Licencing.Interface;
    using ZALVALIN.POS.Windows.Model;
    using ZALVALIN.POS.Windows.Navigators;
    using ZALVALIN.POS.Windows.Services;
    using ZALVALIN.POS.Windows.Services.Interfaces;
    using ZALVALIN.POS.Windows.Stores;
    using ZALVALIN.POS.Windows.View;
    using ZALVALIN.POS.Windows.ViewModel;
    using MaterialDesignThemes.Wpf;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;
    using Microsoft.Extensions.Options;
    using Serilog;
    using System;
    using System.Net.Http;
    using System.Net.Security;
    using ISyncDataService = ZALVALIN.Domain.Station.Interfaces.Services.ISyncDataService;
    using IStoreService = ZALVALIN.Domain.Station.Interfaces.Services.IStoreService;
    using IAccountService = ZALVALIN.Domain.Station.Interfaces.Services.IAccountService;
    using IClockInService = ZALVALIN.Domain.Station.Interfaces.Services.IClockInService;
    using ITableService = ZALVALIN.Domain.Station.Interfaces.Services.ITableService;
    using ICustomerInfoService = ZALVALIN.Domain.Station.Interfaces.Services.ICustomerInfoService;
    using IOrderService = ZALVALIN.Domain.Station.Interfaces.Services.IOrderService;
    using IDiscountService = ZALVALIN.Domain.Station.Interfaces.Services.IDiscountService;
    using IStationService = ZALVALIN.POS.Windows.Services.Interfaces.IStationService;

    /// <summary>
    /// Defines the <see cref="ServiceConfiguration" />
    /// </summary>
    public static class ServiceConfiguration
    {
        #region Methods

        /// <summary>
        /// The AddAppConfiguration
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddAppConfiguration(this IHostBuilder host)
        {
            // The path is anchored to AppContext.BaseDirectory so the file is found beside the
            // executable whatever the working directory is. AddJsonFile with only a path treats
            // the file as required, so building the host throws if appsettings.json is absent.
            host.ConfigureAppConfiguration(builder => { builder.AddJsonFile(System.IO.Path.Combine(AppContext.BaseDirectory, "appsettings.json")); });
            return host;
        }

        /// <summary>
        /// The AddAppServices
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddAppServices(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // Binds the "AppSettings" section to IOptions<AppSettings>. If the section is
                // missing, the options object keeps its default property values rather than
                // failing.
                services.Configure<Common.Models.AppSettings>(context.Configuration.GetSection("AppSettings"));
                // AutoMapper scans the assembly that contains App for mapping profiles, so
                // profiles defined in other assemblies are not picked up by this call.
                services.AddAutoMapper(typeof(App));//Register mapper
                services.AddSingleton<IHelperService, ZALVALIN.Services.Common.HelperService>();
                services.AddSingleton<ISchedulerService, ZALVALIN.Services.Station.SchedulerService>();
                services.AddSingleton<IStationService, StationService>();
                services.AddSingleton<ISyncDataService, ZALVALIN.Services.Station.SyncDataService>();
                services.AddSingleton<IStoreService, ZALVALIN.Services.Station.StoreService>();
                services.AddSingleton<IAccountService, ZALVALIN.Services.Station.AccountService>();
                services.AddSingleton<IClockInService, ZALVALIN.Services.Station.ClockInService>();
                services.AddSingleton<IMenuHttpService, ZALVALIN.Services.Station.MenuHttpService>();
                services.AddSingleton<ISlipHttpService, ZALVALIN.Services.Station.SlipHttpService>();
                services.AddSingleton<ITableService, ZALVALIN.Services.Station.TableService>();
                services.AddSingleton<ICustomerInfoService, ZALVALIN.Services.Station.CustomerInfoService>();
                services.AddSingleton<IOrderService, ZALVALIN.Services.Station.OrderService>();
                services.AddSingleton<IDiscountService, ZALVALIN.Services.Station.DiscountService>();
                services.AddSingleton<INetworkUtility, NetworkUtility>();
                services.AddSingleton<IResponseHandler, ResponseHandler>();
                // The order types are transient so the factory below hands out a fresh order
                // object on every call instead of sharing one between orders.
                services.AddTransient<DineInOrder>();
                services.AddTransient<TakeAwayOrder>();
                services.AddTransient<DriveThruOrder>();
                services.AddTransient<DeliveryOrder>();
                // The factory itself is a singleton and resolves from the provider it was created
                // with. For example, key TakeAway resolves a new TakeAwayOrder each time, while
                // any value outside the four cases returns null.
                services.AddSingleton<Func<enumOrderType, IOrder>>(serviceProvider => key =>
                {

                    switch (key)
                    {
                        case enumOrderType.DineIn: return serviceProvider.GetService<DineInOrder>();
                        case enumOrderType.TakeAway: return serviceProvider.GetService<TakeAwayOrder>();
                        case enumOrderType.DriveThru: return serviceProvider.GetService<DriveThruOrder>();
                        case enumOrderType.Delivery: return serviceProvider.GetService<DeliveryOrder>();
                        default: return null;
                    }
                });

                // The printer is a singleton, so every factory call with the EPSON model returns
                // the same printer instance and its state.
                services.AddSingleton<ZALVALIN.POS.Printer.EPSONTMm30Printer>();
                // Only PrinterModel.EPSONTMm30 is mapped; every other model falls through the
                // switch and returns null. The factory is scoped, but the printer it returns is
                // the shared singleton.
                services.AddScoped<Func<ZALVALIN.POS.Printer.PrinterModel, ZALVALIN.POS.Printer.IPOSPrinter>>(serviceProvider => key =>
                {
                    switch (key)
                    {
                        case ZALVALIN.POS.Printer.PrinterModel.EPSONTMm30:
                            return serviceProvider.GetService<ZALVALIN.POS.Printer.EPSONTMm30Printer>();
                    }
                    return null;
                });

                services.AddSingleton<IRecursiveTaskScheduler, RecursiveTaskScheduler>();
            });

            return host;
        }

        /// <summary>
        /// The AddAppStateManager
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddAppStateManager(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // The snackbar queue is created with a one-second message duration. Because the
                // registration is a singleton, every consumer of IMessageStateManager posts to
                // this one queue.
                services.AddSingleton<IMessageStateManager>(s => new MessageStateManager(new SnackbarMessageQueue(TimeSpan.FromMilliseconds(1000))));

                services.AddSingleton<IWindowStateManager, WindowStateManager>();
                services.AddSingleton<INavigator, Navigator>();
                // Authenticator is scoped. When it is resolved from the root provider rather than
                // from a created scope, that root scope keeps a single instance for the host's
                // lifetime.
                services.AddScoped<IAuthenticator, Authenticator>();
                services.AddSingleton<IAccountStore, AccountStore>();
                services.AddSingleton<IMenuStore, MenuStore>();
                services.AddSingleton<IAppStateManager, AppStateManager>();
                services.AddSingleton<IDineInOrderStore, DineInOrderStore>();
                services.AddSingleton<ITakeAwayOrderStore, TakeAwayOrderStore>();
                services.AddSingleton<IDriveThruOrderStore, DriveThruOrderStore>();
                services.AddSingleton<IDeliveryOrderStore, DeliveryOrderStore>();
                // Unlike the order factory, this factory resolves stores registered as singletons.
                // Repeated calls with the same key therefore return the same store, for example
                // DineIn always yields the one DineInOrderStore. Unknown keys return null.
                services.AddSingleton<Func<enumOrderType, IOrderStore>>(serviceProvider => key =>
                {

                    switch (key)
                    {
                        case enumOrderType.DineIn: return serviceProvider.GetService<IDineInOrderStore>();
                        case enumOrderType.TakeAway: return serviceProvider.GetService<ITakeAwayOrderStore>();
                        case enumOrderType.DriveThru: return serviceProvider.GetService<IDriveThruOrderStore>();
                        case enumOrderType.Delivery: return serviceProvider.GetService<IDeliveryOrderStore>();
                        default: return null;
                    }
                });
            });
            return host;
        }

        /// <summary>
        /// The AdddbContext
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AdddbContext(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // The SQLite file StationDb.db lives in the executable's folder, so every run of
                // the app from that folder uses the same database file.
                var connection = $"Data Source = {System.IO.Path.Combine(AppContext.BaseDirectory, "StationDb.db")}";
                // AddDbContext registers StationDbContext as scoped by default. Migrations are
                // looked up in the assembly that defines StationDbContext, using its full name.
                services.AddDbContext<ZALVALIN.DataAccess.SQLite.StationDbContext>(options => options.UseSqlite(connection, b => b.MigrationsAssembly(typeof(ZALVALIN.DataAccess.SQLite.StationDbContext).Assembly.FullName)));
                services.AddSingleton<IUnitOfWorkStation, ZALVALIN.DataAccess.SQLite.UnitOfWork.UnitOfWorkStation>();
                services.AddSingleton<ISqlQueryService, ZALVALIN.Services.Desktop.SqlQueryService>();
                // The local database service is scoped, so each DI scope gets its own instance,
                // while the root provider keeps one for the application's lifetime.
                services.AddScoped<ZALVALIN.DataAccess.SQLiteNet.ILocalDatabaseService, ZALVALIN.DataAccess.SQLiteNet.LocaldatabaseService>();
            });
            return host;
        }

        /// <summary>
        /// The AddLicencingServices
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddLicencingServices(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // Hardware info and encryption are stateless singletons here, shared by any
                // licencing code that resolves them.
                services.AddSingleton<IHardwareInfo, HardwareInfo>();
                services.AddSingleton<IEncryption, Encryption>();
            });
            return host;
        }

        /// <summary>
        /// The AddLogging
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddLogging(this IHostBuilder host)
        {
            // UseSerilog replaces the default logging providers. The callback runs after app
            // configuration is built, so sinks and levels come from the "Serilog" section of the
            // same appsettings.json regardless of the order in which these extension methods are
            // chained.
            host.UseSerilog((hostContext, services, configuration) =>
            {
                configuration.ReadFrom.Configuration(hostContext.Configuration);
            });
            return host; // for activating loggin in the host
        }

        /// <summary>
        /// The AddViews
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddViews(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // The view is built by a factory that pulls LayoutViewModel from the container.
                // GetRequiredService throws at first resolution if that view model is not
                // registered. As a singleton, the same window and view model are reused for the
                // app's lifetime.
                services.AddSingleton<LayoutView>(s => new LayoutView(s.GetRequiredService<LayoutViewModel>()));

            });
            return host;
        }

        /// <summary>
        /// The AddWebRequestClient
        /// </summary>
        /// <param name="host">The host<see cref="IHostBuilder"/></param>
        /// <returns>The <see cref="IHostBuilder"/></returns>
        public static IHostBuilder AddWebRequestClient(this IHostBuilder host)
        {
            host.ConfigureServices((context, services) =>
            {
                // AddHttpClient registers HttpClientService as a typed client. Each resolution
                // receives an HttpClient whose primary handler is produced by the delegate below.
                services.AddHttpClient<IHttpClientService, ZALVALIN.Services.Common.HttpClientService>()
                     .ConfigurePrimaryHttpMessageHandler(() => {
                         // The handler is created by the client factory and may be pooled and
                         // reused across HttpClient instances. Its certificate callback returns
                         // true only when sslPolicyError is None, so any chain, name or
                         // availability error rejects the server's certificate and the request
                         // fails.
                         var handler = new HttpClientHandler()
                         {
                             ServerCertificateCustomValidationCallback = (message, cert, chain, sslPolicyError)  => {return sslPolicyError == SslPolicyErrors.None;}
                         };
                         return handler;
                     });
            });
            return host;
        }
        #endregion
    }
}
