/*
 * Runs the WPF application on a generic host. The constructor builds the host with configuration,
 * logging, the web request client, the database context, licensing, app services, state,
 * navigation, view models and views. Startup starts the host, makes sure the station database
 * exists and then shows the layout view as the main window. Exit stops and disposes the host.
 */
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.POS.Windows.HostBuilders;
using ZALVALIN.POS.Windows.View;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.IO;
using System.Windows;

namespace ZALVALIN.POS.Windows
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly IHost host;

        public App()
        {
            host = Host.CreateDefaultBuilder()
                .AddAppConfiguration()
                .AddLogging()
                .AddWebRequestClient()
                .AdddbContext()
                .AddLicencingServices()
                .AddAppServices()
                .AddAppStateManager()
                .AddViewModelRenavigators()
                .AddViewModels()
                .AddViews()
                .Build();
        }

        protected override async void OnStartup(StartupEventArgs e)
        {
            await host.StartAsync();
            // The scope disposes the database context once the setup below finishes.
            using (var scope = host.Services.CreateScope())
            {
                var stationDb = scope.ServiceProvider.GetRequiredService<StationDbContext>();
                // The database file's folder is created first so the file can be created inside
                // it; CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(stationDb.Database.GetDbConnection().DataSource));
                // EnsureCreated builds the schema only when the database does not exist. It does
                // not apply migrations to an existing database.
                stationDb.Database.EnsureCreated();
            }
            MainWindow = host.Services.GetRequiredService<LayoutView>();
            MainWindow.Show();
            base.OnStartup(e);
        }

        protected override async void OnExit(ExitEventArgs e)
        {
            await host.StopAsync();
            host.Dispose();
            base.OnExit(e);
        }
    }
}
