using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IStaffService
    {
        /// <summary>
        /// Returns only a bool. The access record itself comes from GetAccessDetailsById.
        /// </summary>
        Task<bool> GetStaffAccessByPassCode(string passCode, int storeId);

        Task<StoreStaffAccess> GetAccessDetailsById(int storeId, int staffId);

        Task<RequestResponse> ClockIn(int storeId, int staffId);

        Task<RequestResponse> ClockOut(int storeId, int staffId);

        Task AddStaffAccess(StoreStaffAccess staffAccess, int storeId, int userId);

        Task AddStoreOwnerAccess(string firstName, string lastName, string passcode, int storeId, int userId);

        Task AddStoreOtherAccess(List<StoreStaffAccess> staffAccesses, string firstName, string lastName, int storeId, int userId);

        /// <summary>
        /// To get all the details need for staff setup form
        /// Includes roles, pay type, permissions
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        Task<StaffDetails> GetAllStaffDetails(int storeId);

        Task<List<StoreStaffAccess>> GetStaffList(int storeId);

        Task<RequestResponse> Insert(int storeId, int userId, StoreStaffAccess Model);

        /// <summary>
        /// Update takes the record id last, after the model. UpdateStatus and Delete put it between
        /// storeId and userId.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, StoreStaffAccess Model, int id);

        /// <summary>
        /// id comes before userId. Both are int, so a swapped call still compiles.
        /// </summary>
        Task<RequestResponse> UpdateStatus(int storeId, int id, int userId);

        Task<RequestResponse> Delete(int storeId, int id, int userId);

        /// <summary>
        /// To get list of staff access to sync
        /// </summary>
        /// <returns></returns>
        Task<List<StaffAccess>> GetStaffDetails(int storeId);

        Task<List<StaffAccess>> GetStaffUpdates(int storeId);

        /// <summary>
        /// To update profile pic of staff
        /// </summary>
        Task<String> UpdateProfilePic(int id, String path, int storeId, int userId);

        /// <summary>
        /// Unlike the printer and table services, FinalizeSync and ResetSync here are scoped by
        /// store id.
        /// </summary>
        ValueTask FinalizeSync(int storeId);

        Task<RequestResponse> ResetSync(int storeId);
    }
}
