using System.Net;
using System.Net.Sockets;
using ZALVALIN.Domain.Station.Interfaces.Services;

namespace ZALVALIN.Services.Station
{
    public class SchedulerService : ISchedulerService
    {
        /// <summary>
        /// checks that the Desktop API answers on ip:port (default 5000) over TCP within a short timeout
        /// </summary>
        public bool ScheduleWindowsService(IPAddress ip, int? port)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    // A refused or failed connect surfaces from Wait as an exception and gives
                    // false. Not connecting within 3 seconds also gives false, and Connected is
                    // checked as well. A null port uses 5000.
                    return client.ConnectAsync(ip, port ?? 5000).Wait(TimeSpan.FromSeconds(3)) && client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
