/*
 * Declares station setup operations: fetch the activated station, update the API address from an
 * optional IP, set up a station, and reset the server.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Services.Interfaces
{
    public interface IStationService
    {
        Task<Station> GetActivatedStation();
        string UpdateAPIAddress(string ip = null);
        Task<bool> SetUpStation(ModuleStation? selectedStation, ModuleStation serverStation);
        Task<bool> ReSetServer();
    }
}
