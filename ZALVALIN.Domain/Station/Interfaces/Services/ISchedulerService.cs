/*
 * Schedules a Windows service for an IP address and an optional port, and reports success as a
 * bool.
 */
using System.Net;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface ISchedulerService
    {
        bool ScheduleWindowsService(IPAddress ip, int? port);
    }
}
