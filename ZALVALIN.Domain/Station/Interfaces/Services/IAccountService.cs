/*
 * Contract for station account work. It builds header dictionaries for cloud, station and
 * authenticated calls, and reads or clears the current headers. It also authenticates a cloud
 * user, looks up and logs in staff by pass code, and logs a station request out. Finally it lists
 * logged-in staff by name and logs staff out. Async results come wrapped in RequestResponse.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IAccountService
    {
        Dictionary<string, string> SetCloudHeaders();
        Dictionary<string, string> SetStationHeaders(ModuleStation station);
        Dictionary<string, string> SetAuthHeaders(ModuleStation station, AuthenticateStaffResponseViewModel staff = null);
        Dictionary<string, string> GetHeaders();
        void ClearHeaders();
        Task<RequestResponse<AuthenticateResponseViewModel>> AuthenticateCloudUser(string UserName, string Password);
        Task<RequestResponse<AuthenticateStaffResponseViewModel>> GetStaffByPassCode(string passcode);
        Task<RequestResponse<AuthenticateStaffResponseViewModel>> LoginStaff(string passcode);
        Task<RequestResponse> Logout(StationAuthenticationRequest request);
        Task<RequestResponse<List<StaffUserViewModel>>> GetAllLoginStaff(string name);
        /// <summary>
        /// The LogoutStaff overloads take either several staff identifiers or one, and both return
        /// the resulting staff list.
        /// </summary>
        Task<RequestResponse<List<StaffUserViewModel>>> LogoutStaff(List<string> listStaff);
        Task<RequestResponse<List<StaffUserViewModel>>> LogoutStaff(string id);
    }
}
