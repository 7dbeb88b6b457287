/*
 * Exposes account endpoints for cloud login, passcode lookup, staff login and logout at a station,
 * and listing or logging out logged-in staff. Each action delegates to the account service. Except
 * for Login, it then wraps the result with the base controller's PrepareResopnse, which overwrites
 * the shared response field that the action returns with Ok. So each outcome, failures included,
 * is sent as HTTP 200 with a status flag and message. LoginStaff depends on the station identity
 * read by the base constructor, and the two staff-logout actions re-query the logged-in list after
 * a successful logout.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class AccountController : BaseController
    {
        private readonly IAccountService accountService;
        private readonly ILogger<AccountController> logger;

        public AccountController(IHelperService helperService, IMapper mapper
            , IHttpContextAccessor context, IOptions<AppSettings> appSettings
            , IAccountService accountService, IWebHostEnvironment hostingEnvironment
            , ILogger<AccountController> logger)
            : base(helperService, mapper, context, appSettings)
        {
            this.accountService = accountService;
            // hostingEnvironment is the base class's protected field, which the base constructor
            // leaves unset; assigning it here gives inherited helpers such as
            // GetImagesUploadFolder an environment in this controller.
            this.hostingEnvironment = hostingEnvironment;
            this.logger = logger;
        }

        [HttpPost("Login")]
        public async Task<IActionResult> Login(string userName, string password)
        {
            logger.LogInformation($"Logiing into API");
            // The service's typed RequestResponse is returned as is rather than through
            // PrepareResopnse, so status and message come entirely from the service. userName and
            // password are simple parameters, so with ApiController they bind from the query
            // string, not the body.
            RequestResponse<AuthenticateResponseViewModel> response = await accountService.AuthenticateCloudUser(userName, password);
            return Ok(response);
        }

        [HttpPost("GetStaffByPassCode")]
        public async Task<IActionResult> GetStaffByPassCode([FromBody] string passcode)
        {
            AuthenticateStaffResponseViewModel data = await accountService.GetStaffByPassCode(passcode);

            // A null result is the only failure signal; any non-null staff record counts as a
            // successful lookup.
            if (data != null)
            {
                PrepareResopnse<AuthenticateStaffResponseViewModel>(data, true, "Staff Details fetch Successfull");
            }
            else
            {
                PrepareResopnse<AuthenticateStaffResponseViewModel>(null, false, "Unable to fetch Staff Details");
            }
            return Ok(response);
        }

        [HttpPost("LoginStaff")]
        public async Task<IActionResult> LoginStaff([FromBody] string passcode)
        {
            // The passcode is written into the station identity taken from the request items, so
            // one request object carries both this station's identity and the passcode; a missing
            // identity makes this line throw.
            stationIdentity.PassCode = passcode;
            AuthenticateStaffResponseViewModel data = await accountService.LoginStaff((StationAuthenticationRequest)stationIdentity);
            // Success covers two cases: the staff member is logged in nowhere, or is already
            // logged in at this same station. For example, IsLogin true with LogInStationId 7 on
            // station 7 succeeds, while LogInStationId 5 on station 7 falls to the next branch.
            if (data != null && (!data.IsLogin || (data.IsLogin && data.LogInStationId == stationIdentity.Id)))
            {
                PrepareResopnse<AuthenticateStaffResponseViewModel>(data, true, "Staff Login Successfull");
            }
            else if (data != null && data.IsLogin && data.LogInStationId != stationIdentity.Id)
            {
                // The staff data is still returned on this failure, alongside the other station
                // and login time named in the message.
                PrepareResopnse<AuthenticateStaffResponseViewModel>(data, false, $"You are already login to station ({data.LogInStation}) on {data.LogInOn}. Please logout from it to login to this station.");
            }
            else
            {
                PrepareResopnse<AuthenticateStaffResponseViewModel>(null, false, "Invalid Staff Login");
            }
            return Ok(response);
        }

        [HttpPost("Logout")]
        public async Task<IActionResult> Logout(StationAuthenticationRequest station)
        {
            // The parameter is a complex type, so with ApiController it binds from the request
            // body; the service's boolean alone decides success.
            bool data = await accountService.Logout(station);

            if (data)
            {
                PrepareResopnse<string>(null, true, "Staff Logout Successfully from station");
            }
            else
            {
                PrepareResopnse<string>(null, false, $"Unable to Logout Staff from station");
            }
            return Ok(response);
        }

        [HttpGet("GetAllLoginStaff")]
        public async Task<IActionResult> GetAllLoginStaff(string name)
        {
            List<StaffUserViewModel> data = await accountService.GetAllLoginStaff(name);
            // Null from the service is the only failure; an empty list is still status true and
            // only changes the message, depending on whether a name was supplied.
            if (data != null)
            {
                if (data.Count > 0)
                {
                    PrepareResopnse<List<StaffUserViewModel>>(data, true, "Login Users Detail fetched Successfully");
                }
                else
                {
                    PrepareResopnse<List<StaffUserViewModel>>(data, true, (!string.IsNullOrEmpty(name) ? "Either this user is ot logi or doesn't exists" : "There is no staff currently login"));
                }
            }
            else
            {
                PrepareResopnse<LockedOrderFullDetails>(null, false, "Unable to fetch Login User Detail");
            }
            return Ok(response);
        }

        [HttpPost("LogoutAllStaff")]
        public async Task<IActionResult> LogoutStaff(List<int> listStaff)
        {
            bool result = await accountService.LogoutStaff(listStaff);
            List<StaffUserViewModel> data = null;
            if (result)
            {
                // After a successful logout the logged-in list is fetched again with an empty
                // name, the value GetAllLoginStaff treats as no name given, so the refreshed list
                // returns in the same call; on failure data stays null.
                data = await accountService.GetAllLoginStaff(string.Empty);
            }
            PrepareResopnse<List<StaffUserViewModel>>(data, result, result ? "Users Logout successfully" : "Unable to Logout Users");
            return Ok(response);
        }

        [HttpPost("LogoutStaff")]
        public async Task<IActionResult> LogoutStaff([FromBody] int id)
        {
            // Same flow as the list version, for a single id read from the JSON body.
            bool result = await accountService.LogoutStaff(id);
            List<StaffUserViewModel> data = null;
            if (result)
            {
                data = await accountService.GetAllLoginStaff(string.Empty);
            }
            PrepareResopnse<List<StaffUserViewModel>>(data, result, result ? "User Logout successfully" : "Unable to Logout User");
            return Ok(response);
        }
    }
}
