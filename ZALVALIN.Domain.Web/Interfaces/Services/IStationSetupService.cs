/*
 * Declares station setup: saving client data for a store, fetching the cloud data a new station
 * starts from, and fetching later cloud updates.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IStationSetupService
    {
        Task<RequestResponse> SaveOrder(int storeId, ClientData data);

        Task<CloudData> GetDataToSetupStation(int userId, int storeId);

        /// <summary>
        /// Each image getter looks up a file by image name under the given root directory and takes
        /// no store id.
        /// </summary>
        Task<string> GetStoreLogoImage(string imageName, string rootDirectory);

        Task<string> GetGroupImage(string imageName, string rootDirectory);

        Task<string> GetItemImage(string imageName, string rootDirectory);

        Task<string> GetStaffProfileImage(string imageName, string rootDirectory);

        /// <summary>
        /// To get cloud data based on the last sync date
        /// </summary>
        Task<CloudData> GetCloudUpdates(int userId, int storeId);
    }
}
