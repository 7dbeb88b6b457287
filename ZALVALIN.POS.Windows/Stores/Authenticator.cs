/*
 * Holds the signed-in cloud user, the logged-in staff member and the station, plus that staff
 * member's clock-in, staff-bank and cashier flags, and raises events when any of these change.
 * Login authenticates the cloud user after setting cloud headers. LoginStaff sets station headers,
 * logs staff in by passcode, switches to staff auth headers and then queries clock-in and bank or
 * cashier status to set the flags. LogOut and ClockOut reverse this: they clear the staff and the
 * flags, reset order and window state, and go back to station headers. StationInfo must be set
 * before staff login or order locking.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Stores
{
    public class Authenticator : IAuthenticator
    {
        private readonly IAccountService accountService;
        private readonly IAccountStore accountStore;
        private readonly IClockInService clockInService;
        private readonly IAppStateManager appStateManager;
        private readonly IWindowStateManager windowStateManager;
        /// <summary>
        /// Backing field for CurrentUser; it stays null until Login succeeds, and IsLoggedIn tests
        /// it.
        /// </summary>
        private AuthenticateResponseViewModel _CurrentUser;
        private ZALVALIN.Domain.Common.Models.ModuleStation _StationInfo;
        private bool _IsClockedIn;
        private TimeSpan _clockedInTime;
        private bool _IsStaffBankIn;
		private bool _IsCashierIn;

		public Authenticator(IAccountService accountService, IAccountStore accountStore, IClockInService clockInService,
            IWindowStateManager windowStateManager, IAppStateManager appStateManager)
        {
            this.accountService = accountService;
            this.accountStore = accountStore;
            this.clockInService = clockInService;
            this.appStateManager = appStateManager;
            this.windowStateManager = windowStateManager;
        }

        public AuthenticateResponseViewModel CurrentUser 
        {
            get
            {
                return this._CurrentUser;
            }
            private set
            {
                this._CurrentUser = value;
            }
        }

        public ModuleStation StationInfo 
        {
            get
            {
                return this._StationInfo;
            }
            set 
            {
                this._StationInfo = value;
            }
        }

        /// <summary>
        /// Raised by the CurrentStaff setter on both login and logout.
        /// </summary>
        public event Action StaffStateChanged;

        /// <summary>
        /// The staff member lives in the shared account store rather than in this class, so every
        /// holder of that store sees the same staff member.
        /// </summary>
        public AuthenticateStaffResponseViewModel CurrentStaff 
        {
            get
            {
                return this.accountStore.currentAccount;
            }
            private set
            {
                this.accountStore.currentAccount = value;
                this.StaffStateChanged?.Invoke();
            }
        }

        public bool IsLoggedIn => this.CurrentUser != null;

        public bool IsStaffLoggedIn => this.CurrentStaff != null;

        /// <summary>
        /// Each of the four clock-related setters raises ClockStateChanged. A logout that resets
        /// them raises the event once for each setter.
        /// </summary>
        public bool IsClockedIn 
        {
            get
            {
                return this._IsClockedIn;
            }
            set
            {
                this._IsClockedIn = value;
                this.ClockStateChanged?.Invoke();
            }
        }

        public TimeSpan clockedInTime 
        {
            get
            {
                return this._clockedInTime;
            }
            set
            {
                this._clockedInTime = value;
                this.ClockStateChanged?.Invoke();
            }
        }

        public bool IsStaffBankIn
        {
            get
            {
                return this._IsStaffBankIn;
            }
            set
            {
                this._IsStaffBankIn = value;
                this.ClockStateChanged?.Invoke();
            }
        }

		public bool IsCashierIn
		{
			get
			{
				return this._IsCashierIn;
			}
			set
			{
				this._IsCashierIn = value;
				this.ClockStateChanged?.Invoke();
			}
		}
		public event Action ClockStateChanged;

        /// <summary>
        /// Cloud headers are set before authenticating. CurrentUser changes only when the response
        /// is non-null and has a true status, and the response is returned either way.
        /// </summary>
        public async Task<RequestResponse<AuthenticateResponseViewModel>> Login(string userName, string password) 
        {
            this.accountService.SetCloudHeaders();
            RequestResponse<AuthenticateResponseViewModel> response = await this.accountService.AuthenticateCloudUser(userName, password);
            if (response != null && response.status) 
            {
                this.CurrentUser = response.data;
            }
            return response;
        }

        /// <summary>
        /// The stationId and stationSyncId arguments are not read. The station comes from
        /// StationInfo.
        /// </summary>
        public async Task<RequestResponse<AuthenticateStaffResponseViewModel>> LoginStaff(string passcode, int stationId, string stationSyncId) 
        {
            // Station-level headers are set first because no staff credentials exist yet for the
            // passcode call.
            this.accountService.SetStationHeaders(this.StationInfo);
            RequestResponse<AuthenticateStaffResponseViewModel> response = await this.accountService.LoginStaff(passcode);
            if (response.status) 
            {
                // The returned ProfilePic is joined to the local image folder path, so later
                // readers get a full local path.
                response.data.ProfilePic = this.windowStateManager.GetImageFolder() + response.data.ProfilePic;
                this.CurrentStaff = response.data;
                // Auth headers now carry the station and staff. The clock-in and bank queries
                // below depend on this, so they must run after this line.
                this.accountService.SetAuthHeaders(this.StationInfo, this.CurrentStaff);
                RequestResponse<StaffClockInLog> clockInDetails = await this.clockInService.GetClockInDetails();
                // The staff member counts as clocked in only when the log has a non-empty
                // AccessSyncId. Otherwise IsClockedIn and clockedInTime keep their previous
                // values.
                if (clockInDetails != null && clockInDetails.status && clockInDetails.data != null &&
                    !string.IsNullOrEmpty(clockInDetails.data.AccessSyncId))
                {
                    this.IsClockedIn = true;
                    this.clockedInTime = clockInDetails.data.InTime.Value;
                }
                // The cashier check runs only for staff who cannot use the staff bank. If
                // CanUseStaffBank or IsCashier has no value, reading .Value throws.
                if (CurrentStaff.CanUseStaffBank.Value)
                {
                    RequestResponse<StaffBankLog> staffBankInDetails = await this.clockInService.GetStaffBankInDetails();
                    // A staff member with LevelId 2 is marked bank-in whatever the bank query
                    // returned. Other levels need a log with a non-empty AccessSyncId.
                    if (CurrentStaff.LevelId == 2)
                    {
                        this.IsStaffBankIn = true;
                        this.IsCashierIn = false;
                    }
                    else if (staffBankInDetails != null && staffBankInDetails.status && staffBankInDetails.data != null &&
                        !string.IsNullOrEmpty(staffBankInDetails.data.AccessSyncId))
                    {
                        this.IsStaffBankIn = true;
                        this.IsCashierIn = false;
                    }
                }
                else if(CurrentStaff.IsCashier.Value)
                {
                    var staffCashierInDetails = await this.clockInService.GetStaffCashierInDetails();
                    // Staff at LevelId 2 or below have both flags cleared. Above 2, the cashier
                    // flag is set only when the log has a non-empty AccessSyncId. When neither
                    // branch applies, both flags stay as they were.
                    if (!(CurrentStaff.LevelId > 2))
                    {
                        this.IsCashierIn = false;
                        this.IsStaffBankIn = false;
                    }
                    else if (staffCashierInDetails != null && staffCashierInDetails.status && staffCashierInDetails.data != null &&
                        !string.IsNullOrEmpty(staffCashierInDetails.data.AccessSyncId))
                    {
                        this.IsCashierIn = true;
                        this.IsStaffBankIn = false;
                    }
                }
            }
            return response;
        }
        
        /// <summary>
        /// Looks up a staff member by passcode without changing CurrentStaff or any headers.
        /// </summary>
        public Task<RequestResponse<AuthenticateStaffResponseViewModel>> IsStaffManagerAbove(string passcode) 
        {
            return this.accountService.GetStaffByPassCode(passcode);
        }

        public bool IsLoggedInStaffManagerAbove
        {
            get 
            {
                // True only for a logged-in staff member with LevelId 1 or 2. A null LevelId makes
                // the lifted comparison false.
                return (this.IsStaffLoggedIn && this.CurrentStaff?.LevelId <= 2);
            }
        }

        /// <summary>
        /// Returns null without calling the service when no staff member is logged in. Local state
        /// is cleared only when the server reports success.
        /// </summary>
        public async Task<RequestResponse> LogOut() 
        {
            RequestResponse response = null;
            if (this.CurrentStaff != null)
            {
                StationAuthenticationRequest request = new StationAuthenticationRequest()
                {
                    Id = this.CurrentStaff.StationId,
                    StaffAccessId = this.CurrentStaff.id
                };
                response = await this.accountService.Logout(request);
                if (response != null && response.status)
                {
                    // Clearing CurrentStaff raises StaffStateChanged before the clock flags reset,
                    // so handlers of that event still see the old flag values.
                    this.CurrentStaff = null;
                    this.appStateManager.ClearOrderState();
                    this.IsClockedIn = false;
                    this.IsStaffBankIn = false;
					this.IsCashierIn = false;
                    this.windowStateManager.OrderNotPrint = false;
                    this.windowStateManager.OrderNotSync = false;
                    // Headers go back to station level, which matches the state LoginStaff expects
                    // at its start.
                    this.accountService.SetStationHeaders(this.StationInfo);
                }
            }
            return response;
        }
        
        /// <summary>
        /// LogOut resets the flags but not clockedInTime. This method zeroes it, and only after a
        /// successful logout.
        /// </summary>
        public async Task<RequestResponse> ClockOut() 
        {
            RequestResponse response = await this.LogOut();
            if (response != null && response.status) 
            {
                this.clockedInTime = new TimeSpan(0,0,0);
            }
            return response;
        }

        /// <summary>
        /// Returns null when no staff member is logged in. Otherwise it stamps the lock with the
        /// staff id and StationInfo.id, and throws if StationInfo is null.
        /// </summary>
        public OrderLockDetails GetOrderLockModel(int orderId, enumOrderType orderType, int lockType)
        {
            if (this.CurrentStaff != null)
            {
                OrderLockDetails lockDetails = new OrderLockDetails();
                lockDetails.OrderId = orderId;
                lockDetails.OrderType = orderType;
                lockDetails.LockTypeId = lockType;
                lockDetails.LockedByStaffId = this.CurrentStaff.id;
                lockDetails.LockedOnStationId = this.StationInfo.id;
                return lockDetails;
            }
            return null;
        }
    }
}
