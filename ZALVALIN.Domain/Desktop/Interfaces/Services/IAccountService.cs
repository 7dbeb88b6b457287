/*
 * Declares account operations. These cover cloud sign-in by user name and password, staff sign-in
 * by station id, station sync id and passcode, logout for one or many staff, and staff lookups. A
 * sync group fetches, adds, updates and removes staff and cash drawers by sync id. AddOnSync
 * returns a List<StaffAccess> of the same type that AddCashDrawerOnSync takes as listNew next to
 * the drawers.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IAccountService
    {
        Task<RequestResponse<AuthenticateResponseViewModel>> AuthenticateCloudUser(string UserName, string Password);
        Task<AuthenticateStaffResponseViewModel> AuthenticateStaff(int stationId, string stationSyncId,string passCode);
        Task<bool> Logout(StationAuthenticationRequest station);
        Task<AuthenticateStaffResponseViewModel> LoginStaff(StationAuthenticationRequest station);
        Task<StaffAccess> GetStaffDetails(int staffAccessId);


        Task<AuthenticateStaffResponseViewModel> GetStaffByPassCode(string passcode);
        Task<List<StaffUserViewModel>> GetAllLoginStaff(string name);
        /// <summary>
        /// LogoutStaff is overloaded: this form takes a list of staff ids, and the next takes a
        /// single id.
        /// </summary>
        Task<bool> LogoutStaff(List<int> listStaff);
        Task<bool> LogoutStaff(int id);
        Task<List<StaffAccess>> GetAllStaff();
        /// <summary>
        /// Both lookups identify the staff member by numeric id plus sync id string, not by id
        /// alone.
        /// </summary>
        Task<List<StaffAccess>> GetAllLoginBesideYou(int id,string syncId);
        Task<bool> IsYouOnlyLogin(int id, string syncId);
        #region book table sync
        Task<StaffAccess> GetBySyncId(string syncId);
        Task<CashDrawer> GetCashDrawerBySyncId(string syncId);
        Task<List<StaffAccess>> AddOnSync(List<StaffAccess> listItem);
        Task AddCashDrawerOnSync(List<CashDrawer> listitem, List<StaffAccess> listNew);
        Task UpdateCashDrawerOnSync(CashDrawer item);
        Task UpdateOnSync(StaffAccess item);
        Task RemoveOnSync(StaffAccess item);
        #endregion
    }
}
