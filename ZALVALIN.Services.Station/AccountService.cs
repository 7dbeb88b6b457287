/*
 * Wraps the server's Account endpoints: cloud sign-in, staff lookup and login by passcode, and
 * staff logout. Each method makes one HTTP call through the http client service and returns the
 * task unawaited. Apart from the cloud sign-in, every call sends the inherited headerList, which
 * stays null until one of the base class Set...Headers methods fills it. Other services read those
 * same headers back through GetHeaders, so this instance holds the headers of the current login.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Station
{
    public class AccountService : BaseHttpService, IAccountService
    {
        public AccountService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appSettings, IOptions<AppSettings> appSettingsOld) : base(httpService, appSettings, appSettingsOld, "Account")
        {
        }

        public Task<RequestResponse<AuthenticateResponseViewModel>> AuthenticateCloudUser(string UserName, string Password)
        {
            var request = new AuthenticateRequest
            {
                UserName = UserName,
                Password = Password
            };
            // A local dictionary that hides the inherited headerList, so cloud sign-in leaves the
            // shared headers untouched; it is passed to SetCloudHeader by ref before the post.
            var headerList = new Dictionary<string, string>();
            httpService.SetCloudHeader(ref headerList);
            return httpService.PostItemAsync<RequestResponse<AuthenticateResponseViewModel>, AuthenticateRequest>(request, headerList, SetEndPoint("Authenticate"));
        }

        public Task<RequestResponse<AuthenticateStaffResponseViewModel>> GetStaffByPassCode(string passcode)
        {
            return httpService.PostItemAsync<RequestResponse<AuthenticateStaffResponseViewModel>, string>(passcode, headerList, SetEndPoint("GetStaffByPassCode"));
        }

        public Task<RequestResponse<AuthenticateStaffResponseViewModel>> LoginStaff(string passcode)
        {
            return httpService.PostItemAsync<RequestResponse<AuthenticateStaffResponseViewModel>, string>(passcode, headerList, SetEndPoint("LoginStaff"));
        }

        public Task<RequestResponse> Logout(Domain.Desktop.Models.StationAuthenticationRequest request)
        {
            return httpService.PostItemAsync<RequestResponse, Domain.Desktop.Models.StationAuthenticationRequest>(request, headerList, SetEndPoint("Logout"));
        }

        public Task<RequestResponse<List<StaffUserViewModel>>> GetAllLoginStaff(string name)
        {
            // The key comes from nameof, so the query parameter is literally "name", and renaming
            // the method parameter renames the key.
            var param = new Dictionary<string, string>() { { nameof(name), name } };
            return httpService.GetItemAsync<RequestResponse<List<StaffUserViewModel>>>(param, SetEndPoint("GetAllLoginStaff"), string.Empty, headerList);
        }

        /// <summary>
        /// Posts the whole id list to the LogoutAllStaff action; the single-id overload below posts
        /// to LogoutStaff instead.
        /// </summary>
        public Task<RequestResponse<List<StaffUserViewModel>>> LogoutStaff(List<string> listStaff)
        {
            return httpService.PostItemAsync<RequestResponse<List<StaffUserViewModel>>, List<string>>(listStaff, headerList, SetEndPoint("LogoutAllStaff"));
        }

        public Task<RequestResponse<List<StaffUserViewModel>>> LogoutStaff(string id)
        {
            return httpService.PostItemAsync<RequestResponse<List<StaffUserViewModel>>, string>(id, headerList, SetEndPoint("LogoutStaff"));
        }
    }
}
