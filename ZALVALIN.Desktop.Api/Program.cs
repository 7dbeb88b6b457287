/*
 * Starts the API: the default host builder gets the app's logging setup and a web host configured
 * by Startup, then runs until shutdown.
 */
using ZALVALIN.Desktop.Api.HostBuilders;

namespace ZALVALIN.Desktop.Api
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .AddLogging()
                .ConfigureWebHostDefaults(webBuilder => webBuilder.UseStartup<Startup>());
    }
}
