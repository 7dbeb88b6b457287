/*
 * Extension methods that set up the desktop API's host. They bind configuration sections to
 * options and register the scoped domain services, the SQLite-backed EF Core context with its data
 * services, the DTO mappers, Serilog logging, Swagger document generation and a typed HTTP client
 * for a cloud API. Several enum-keyed factory delegates let callers pick an implementation at run
 * time; each factory is registered scoped, resolves from the provider it was created with, and
 * returns null for any key it has no case for. AddWebRequestClient reads AppSettings when a client
 * is built, so AddAppConfiguration must be called on the same collection for the base URL to
 * exist.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.DataAccess.SQLite.UnitOfWork;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Printer;
using ZALVALIN.Services.Common;
using ZALVALIN.Services.Desktop;
using ZALVALIN.Services.Desktop.Mappers;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Serilog;
using HelperService = ZALVALIN.Services.Common.HelperService;

namespace ZALVALIN.Desktop.Api.HostBuilders
{
    public static class ServiceConfiguration
    {
        /// <summary>
        /// Binds the two sections by name; if a section is absent the options still resolve, but
        /// every property keeps its default value instead of startup failing.
        /// </summary>
        public static void AddAppConfiguration(this IServiceCollection services,
            Microsoft.Extensions.Configuration.IConfiguration configuraion)
        {
            services.Configure<AppSettings>(configuraion.GetSection("AppSettings"));
            services.Configure<StationSettings>(configuraion.GetSection("StationSettings"));
        }

        public static void AddAppServices(this IServiceCollection services)
        {
            // Scans the assembly that contains Startup for AutoMapper profiles, so profiles
            // defined in other assemblies are not picked up by this call.
            services.AddAutoMapper(typeof(Startup));

            #region Repository

            // Open generic registration: IGenericRepository<T> resolves to GenericRepository<T>
            // for any entity type T, one instance per type per scope.
            services.AddScoped(typeof(IGenericRepository<>), typeof(ZALVALIN.Domain.Common.GenericRepository.GenericRepository<>));

            #endregion

            #region Services

            services.AddScoped<ISyncDataService, SyncDataService>();
            services.AddScoped<IAccountService, AccountService>();

            services.AddScoped<IStoreService, StoreService>();

            services.AddScoped<ISettingsService, SettingsService>();

            services.AddScoped<IMenuGroupService, MenuGroupService>();

            services.AddScoped<IMenuService, MenuService>();

            services.AddScoped<IItemModifierService, ItemModifierService>();
            services.AddScoped<IItemModifierChoiceService, ItemModifierChoiceService>();

            services.AddScoped<IClockInService, ClockInService>();

            services.AddScoped<ITableGroupService, TableGroupService>();

            services.AddScoped<ITableFeatureService, TableFeatureService>();

            services.AddScoped<ITableMasterService, TableMasterService>();

            services.AddScoped<ITableService, TableService>();

            services.AddScoped<ITaxService, TaxService>();

            services.AddScoped<IItemTaxService, ItemTaxService>();

            services.AddScoped<IPrinterService, PrinterService>();

            services.AddScoped<IItemPrinterService, ItemPrinterService>();

            services.AddScoped<IHelperService, HelperService>();

            services.AddScoped<IPizzaSizeService, PizzaSizeService>();

            services.AddScoped<IToppingsSizeService, ToppingsSizeService>();

            services.AddScoped<IToppingsGroupService, ToppingsGroupService>();

            services.AddScoped<IToppingsService, ToppingsService>();

            services.AddScoped<IToppingsDetailService, ToppingsDetailService>();

            services.AddScoped<IPizzaToppingsService, PizzaToppingsService>();

            services.AddScoped<IStationService, StationService>();

            services.AddScoped<IOrderItemService, OrderItemService>();

            services.AddScoped<IOrderItemTaxService, OrderItemTaxService>();

            services.AddScoped<IOrderTaxService, OrderTaxService>();

            services.AddScoped<ICustomerInfoService, CustomerInfoService>();


            #region ServiceResolver

            // The interface and the concrete class are separate registrations, so within one scope
            // resolving IItemBaseService and ItemBaseService yields two distinct instances that
            // share no state.
            services.AddScoped<IItemBaseService, ItemBaseService>();
            services.AddScoped<ItemBaseService>();

            services.AddScoped<IndividualItemService>();
            services.AddScoped<AddOnItemService>();
            services.AddScoped<ComboItemService>();
            services.AddScoped<PizzaItemService>();

            // The delegate captures the provider of the scope it was resolved in, so the item
            // services it returns are that scope's instances. A key with no case, for example a
            // new enumItemType value, returns null, which callers must check.
            services.AddScoped<Func<enumItemType, IItemService>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case enumItemType.Individual:
                        return serviceProvider.GetService<IndividualItemService>();
                    case enumItemType.AddOns:
                        return serviceProvider.GetService<AddOnItemService>();
                    case enumItemType.Combo:
                        return serviceProvider.GetService<ComboItemService>();
                    case enumItemType.Pizza:
                        return serviceProvider.GetService<PizzaItemService>();
                    default:
                        return null;
                }
            });

            // PizzaItemService is also registered on its own above, so resolving it through this
            // interface and through the item-type factory gives two different instances in the
            // same scope.
            services.AddScoped<IPizzaItemService, PizzaItemService>();



            services.AddScoped<MTNormalService>();
            services.AddScoped<MTScaleService>();
            services.AddScoped<MTSizeService>();
            services.AddScoped<MTWeightService>();
            services.AddScoped<MTNumberService>();
            services.AddScoped<MTPizzaService>();

            // Maps each measurement type to its scoped implementation; as with the item factory,
            // an unhandled enumMeasurementType value yields null rather than an exception.
            services.AddScoped<Func<enumMeasurementType, IMeasurementService>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case enumMeasurementType.Normal:
                        return serviceProvider.GetService<MTNormalService>();
                    case enumMeasurementType.Scale:
                        return serviceProvider.GetService<MTScaleService>();
                    case enumMeasurementType.Size:
                        return serviceProvider.GetService<MTSizeService>();
                    case enumMeasurementType.Weight:
                        return serviceProvider.GetService<MTWeightService>();
                    case enumMeasurementType.Number:
                        return serviceProvider.GetService<MTNumberService>();
                    case enumMeasurementType.Pizza:
                        return serviceProvider.GetService<MTPizzaService>();
                    default:
                        return null;
                }
            });

            // Like the pizza item service, this interface registration is independent of the
            // concrete MTPizzaService registration, so the two resolve to separate instances per
            // scope.
            services.AddScoped<IPizzaMeasurementService, MTPizzaService>();


            // The order types are transient, so every call to the order factory below, even with
            // the same key in the same scope, creates a fresh object.
            services.AddTransient<DineInOrder>();
            services.AddTransient<TakeAwayOrder>();
            services.AddTransient<DriveThruOrder>();
            services.AddTransient<DeliveryOrder>();


            // Returns a new order object for the given order type; any enumOrderType value outside
            // these four cases returns null.
            services.AddScoped<Func<enumOrderType, IOrder>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case enumOrderType.DineIn:
                        return serviceProvider.GetService<DineInOrder>();
                    case enumOrderType.TakeAway:
                        return serviceProvider.GetService<TakeAwayOrder>();
                    case enumOrderType.DriveThru:
                        return serviceProvider.GetService<DriveThruOrder>();
                    case enumOrderType.Delivery:
                        return serviceProvider.GetService<DeliveryOrder>();
                    default:
                        return null;
                }
            });


            services.AddScoped<DinInOrderService>();
            services.AddScoped<TakeAwayOrderService>();
            services.AddScoped<DriveThruOrderService>();
            services.AddScoped<DeliveryOrderService>();

            // Chooses the scoped order service for an order type, so repeated lookups with one key
            // in one scope return the same service instance, unlike the transient orders above.
            services.AddScoped<Func<enumOrderType, IOrderService>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case enumOrderType.DineIn:
                        return serviceProvider.GetService<DinInOrderService>();
                    case enumOrderType.TakeAway:
                        return serviceProvider.GetService<TakeAwayOrderService>();
                    case enumOrderType.DriveThru:
                        return serviceProvider.GetService<DriveThruOrderService>();
                    case enumOrderType.Delivery:
                        return serviceProvider.GetService<DeliveryOrderService>();
                    default:
                        return null;
                }
            });

            services.AddScoped<ISlipService, SlipService>();

            services.AddScoped<EPSONTMm30Printer>();

            // Only one printer model has a case, so every other PrinterModel value makes this
            // factory return null.
            services.AddScoped<Func<PrinterModel, IPOSPrinter>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case PrinterModel.EPSONTMm30:
                        return serviceProvider.GetService<EPSONTMm30Printer>();
                    default:
                        return null;
                }
            });



            #endregion

            services.AddScoped<IDiscountService, DiscountService>();

            services.AddScoped<IDecompressor, Decompressor>();

            services.AddScoped<IDownloadService, DownloadService>();

            #endregion
        }


        public static void AdddbContext(this IServiceCollection services)
        {
            // Both the context and its options are scoped, so every service resolved in the same
            // scope that asks for StoreDbContext shares one context instance and its change
            // tracking.
            services.AddDbContext<StoreDbContext>(options =>
                    {
                        // The data source is a relative Windows-style path, resolved against the
                        // process's working directory rather than the executable's folder.
                        // Migrations are looked up in the assembly that defines StoreDbContext.
                        options.UseSqlite(@"Data Source = Assets\Data\database\StoreDb.db",
                            b => b.MigrationsAssembly(typeof(StoreDbContext).Assembly.FullName));
                    }, ServiceLifetime.Scoped,
                ServiceLifetime.Scoped);


            // Registered in this method alongside the context it is expected to work with, so both
            // are created within the same scope.
            services.AddScoped<IUnitOfWorkDesktop, UnitOfWorkDesktop>();

            services.AddScoped<ISqlQueryService, SqlQueryService>();

            services.AddScoped<ILocalDatabaseService, LocaldatabaseService>();
        }

        public static void ConfigureDtoMappers(this IServiceCollection services)
        {
            services.AddScoped<OrderDiscountDtoMapper>();
            services.AddScoped<OrderItemDiscountDtoMapper>();
            services.AddScoped<OrderLockDetailsDtoMapper>();
            services.AddScoped<StaffAuthenticatorDtoMapper>();
            services.AddScoped<LockedOrderFullDetailsDtoMapper>();
            services.AddScoped<StaffLoginDetailsDtoMapper>();
            services.AddScoped<MeasurementTypeWeightDtoMapper>();
            services.AddScoped<MeasurementTypeSizeDtoMapper>();
            services.AddScoped<MeasurementTypeScaleDtoMapper>();
            services.AddScoped<MeasurementTypeNumberDtoMapper>();

            services.AddScoped<PizzaSizeDtoMapper>();
            services.AddScoped<PizzaToppingsSizeDtoMapper>();

            services.AddScoped<MenuGroupDtoMapper>();
            services.AddScoped<MenuItemDtoMapper>();
            services.AddScoped<MenuItemModifierDtoMapper>();
            services.AddScoped<MenuItemTaxDtoMapper>();

            services.AddScoped<TableGroupDtoMapper>();

            // Picks a DTO mapper by MapperType; each mapper is scoped, and any MapperType value
            // not listed here returns null.
            services.AddScoped<Func<MapperType, IMapperService>>(serviceProvider => key =>
            {
                switch (key)
                {
                    case MapperType.OrderDiscountMapper:
                        return serviceProvider.GetService<OrderDiscountDtoMapper>();

                    case MapperType.OrderItemDiscountMapper:
                        return serviceProvider.GetService<OrderItemDiscountDtoMapper>();

                    case MapperType.OrderLockDetailsMapper:
                        return serviceProvider.GetService<OrderLockDetailsDtoMapper>();

                    case MapperType.StaffAuthenticatorMapper:
                        return serviceProvider.GetService<StaffAuthenticatorDtoMapper>();

                    case MapperType.LockedOrderFullDetailsMapper:
                        return serviceProvider.GetService<LockedOrderFullDetailsDtoMapper>();

                    case MapperType.StaffLoginDetailsMapper:
                        return serviceProvider.GetService<StaffLoginDetailsDtoMapper>();

                    case MapperType.MeasurementTypeWeightMapper:
                        return serviceProvider.GetService<MeasurementTypeWeightDtoMapper>();

                    case MapperType.MeasurementTypeSizeMapper:
                        return serviceProvider.GetService<MeasurementTypeSizeDtoMapper>();

                    case MapperType.MeasurementTypeScaleMapper:
                        return serviceProvider.GetService<MeasurementTypeScaleDtoMapper>();

                    case MapperType.MeasurementTypeNumberMapper:
                        return serviceProvider.GetService<MeasurementTypeNumberDtoMapper>();

                    case MapperType.PizzaSizeMapper:
                        return serviceProvider.GetService<PizzaSizeDtoMapper>();

                    case MapperType.PizzaToppingsSizeMapper:
                        return serviceProvider.GetService<PizzaToppingsSizeDtoMapper>();

                    case MapperType.MenuGroupMapper:
                        return serviceProvider.GetService<MenuGroupDtoMapper>();

                    case MapperType.MenuItemMapper:
                        return serviceProvider.GetService<MenuItemDtoMapper>();

                    case MapperType.MenuItemModifierMapper:
                        return serviceProvider.GetService<MenuItemModifierDtoMapper>();

                    case MapperType.MenuItemTaxMapper:
                        return serviceProvider.GetService<MenuItemTaxDtoMapper>();


                    case MapperType.TableGroupMapper:
                        return serviceProvider.GetService<TableGroupDtoMapper>();


                    default:
                        return null;
                }
            });
        }

        /// <summary>
        /// Works on the host builder rather than the service collection and returns it so calls can
        /// be chained. Serilog replaces the default logging providers, and its sinks and levels
        /// come entirely from the host configuration.
        /// </summary>
        public static IHostBuilder AddLogging(this IHostBuilder host)
        {
            host.UseSerilog((hostContext, configuration) =>
            {
                configuration.ReadFrom.Configuration(hostContext.Configuration);
            });

            return host;
        }

        public static void AddSwagger(this IServiceCollection services)
        {
            var contact = new OpenApiContact()
            {
                Name = "Pos Support",
                Email = "support@vendor.example",
                Url = new Uri("https://vendor.example")
            };


            var license = new OpenApiLicense()
            {
                Name = "End user usage licence",
                Url = new Uri("https://vendor.example")
            };

            // The version string is taken from the local clock once, when AddSwagger runs, so it
            // shows the year of process start as four digits.
            var info = new OpenApiInfo()
            {
                Version = DateTime.Now.Year.ToString(),
                Title = $"POS Desktop Api for Windows for Restaurants",
                Description = "POS Api for Food Stores",
                TermsOfService = new Uri("https://vendor.example"),
                Contact = contact,
                License = license
            };
            // The document name "v1" becomes part of the generated JSON route, so the Swagger UI
            // endpoint must use the same name.
            services.AddSwaggerGen(options =>
            {
                options.SwaggerDoc("v1", info);

                // Expects the XML documentation file next to the binaries, named after the
                // executing assembly, which requires XML documentation output to be enabled at
                // build time.
                var xmlFile = $"{Assembly.GetExecutingAssembly().GetName().Name}.xml";
                var xmlPath = Path.Combine(AppContext.BaseDirectory, xmlFile);
                // Passing false means controller-level summaries from the XML file are not used as
                // tag descriptions.
                options.IncludeXmlComments(xmlPath, false);

                // Uses the full type name as the schema id, so two DTO classes with the same short
                // name in different namespaces get distinct schemas instead of colliding.
                options.CustomSchemaIds(type => type.ToString());

                // The filter runs on every operation in the generated document.
                options.OperationFilter<SwaggerOperationFilter>();
            });
        }

        public static void AddWebRequestClient(this IServiceCollection services)
        {
            // Registers a typed client, so HttpClientService receives an HttpClient already
            // configured here.
            services.AddHttpClient<IHttpClientService, HttpClientService>((serviceProvider, client) =>
             {
                    // The configure action runs each time a client is created and reads the bound
                    // options. A null or relative cloudApiBaseUrl makes the Uri constructor throw
                    // at that moment, not at startup.
                    string baseUri = serviceProvider.GetRequiredService<IOptions<AppSettings>>().Value.cloudApiBaseUrl;
                    client.BaseAddress = new Uri(baseUri);
                })
                .ConfigurePrimaryHttpMessageHandler(() =>
                {
                    // The primary handler is built by the client factory and reused across clients
                    // until the handler is recycled, so this callback applies to every request
                    // made through the typed client.
                    var handler = new HttpClientHandler()
                    {
                        ServerCertificateCustomValidationCallback = (message, cert, chain, sslPolicyError) =>
                        {
                            // The server certificate is accepted only when the SSL policy check
                            // reports no errors at all; any name mismatch, chain problem or
                            // missing certificate rejects the connection.
                            return sslPolicyError == SslPolicyErrors.None;
                        }
                    };
                    return handler;
                });
        }
    }
}
