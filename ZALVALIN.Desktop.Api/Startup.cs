/*
 * Registers the app's services. At startup it migrates the SQLite store database, then builds the
 * request pipeline: Swagger, exception handling, station validation for the Store module, and
 * controller endpoints.
 */
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.Desktop.Api.HostBuilders;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Services.Common;
using ZALVALIN.Services.Desktop;
using Microsoft.EntityFrameworkCore;
using System.Text.Json.Serialization;

namespace ZALVALIN.Desktop.Api
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddAppConfiguration(Configuration);
            services.AddAppServices();
            services.AdddbContext();
            services.ConfigureDtoMappers();
            services.AddWebRequestClient();
            services.AddSwagger();
            services.AddHttpContextAccessor();
            // the order models are registered as services too; actions read them from the request
            services.AddControllers().ConfigureApiBehaviorOptions(options => options.DisableImplicitFromServicesParameters = true)
                .AddJsonOptions(options => options.JsonSerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);
        }

        public void Configure(IApplicationBuilder app)
        {
            // The DbContext is resolved in its own scope, so it is disposed as soon as migration
            // finishes.
            using (var scope = app.ApplicationServices.CreateScope())
            {
                var storeDb = scope.ServiceProvider.GetRequiredService<StoreDbContext>();
                // Creates the folder that holds the database file, because SQLite creates the file
                // itself but not its missing directories.
                Directory.CreateDirectory(Path.GetDirectoryName(storeDb.Database.GetDbConnection().DataSource));
                storeDb.Database.Migrate();
            }

            app.UseSwagger();
            app.UseSwaggerUI();
            // Middleware runs in the order it is added. Swagger is served before station
            // validation, and the exception middleware wraps the validator and everything after
            // it.
            app.UseMiddleware<ExceptionHandlingMiddleware>();
            app.UseStationValidator(ModuleType.Store);
            app.UseRouting();
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }
    }
}
