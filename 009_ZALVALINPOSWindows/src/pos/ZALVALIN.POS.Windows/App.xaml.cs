using ZALVALIN.POS.Windows.HostBuilders;
using ZALVALIN.POS.Windows.View;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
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
