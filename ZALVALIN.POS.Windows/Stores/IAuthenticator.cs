/*
 * Declares the sign-in contract for the register: an account login that yields CurrentUser, and a
 * staff login by passcode tied to a station id and sync id. It also carries clock, bank and
 * cashier flags, and events that listeners can subscribe to.
 */
using System;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IAuthenticator
    {
        AuthenticateResponseViewModel CurrentUser { get; }
        ModuleStation StationInfo { get; set; }
        bool IsLoggedIn { get; }

        AuthenticateStaffResponseViewModel CurrentStaff { get; }
        bool IsStaffLoggedIn { get; }
        event Action StaffStateChanged;

        bool IsClockedIn { get; set; }
        TimeSpan clockedInTime { get; set; }
        bool IsStaffBankIn { get; set; }
        bool IsCashierIn { get; set; }
        bool IsLoggedInStaffManagerAbove { get; }

        event Action ClockStateChanged;
        Task<RequestResponse<AuthenticateResponseViewModel>> Login(string userName, string password);
        Task<RequestResponse<AuthenticateStaffResponseViewModel>> LoginStaff(string passcode, int stationId, string stationSyncId);
        /// <summary>
        /// Takes only a passcode, unlike LoginStaff, but returns the same staff response type.
        /// </summary>
        Task<RequestResponse<AuthenticateStaffResponseViewModel>> IsStaffManagerAbove(string passcode);
        OrderLockDetails GetOrderLockModel(int orderId, enumOrderType orderType, int lockType);
        Task<RequestResponse> LogOut();
        Task<RequestResponse> ClockOut();
    }
}
