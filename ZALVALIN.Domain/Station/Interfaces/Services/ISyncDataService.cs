/*
 * Contract for keeping the station and the cloud in step. It sets up the station, stops a sync in
 * progress and updates the station identity. It syncs a settled order, removes or reads orders,
 * and counts or detects unsynced orders. It reads and clears sync details and their dismiss
 * details, pulls cloud updates, and syncs or updates station info.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface ISyncDataService
    {
        Task<RequestResponse<bool>> SetupStation(AuthenticateResponseViewModel user);
        Task<RequestResponse<string>> ForceStopSyncInProgress(AuthenticateResponseViewModel user);
        Task<RequestResponse<ModuleStation>> UpdateStationIdentity(ActivateStoreStationRequest station);
        Task<RequestResponse> SyncCloudOnSettleOrder(SyncOrderRequest syncOrderRequest);
        Task<RequestResponse> RemoveOrder(int orderId);
        Task<RequestResponse<Order>> GetOrder(int orderId);
        /// <summary>
        /// Station is written with its entity namespace because, inside this namespace, the plain
        /// name Station binds to the ZALVALIN.Domain.Station namespace.
        /// </summary>
        Task<Common.Entities.Desktop.Station> GetActivatedStation();
        Task<int> GetOrderNotSyncCount(int levelId);
        Task<bool> HasUnSyncedOrders();
        Task<List<OrderDetails>> GetMyOrders();
        Task<List<OrderDetails>> GetAllOrders();
        Task<SyncDetails> GetSyncDetails();
        Task<bool?> RemoveSyncDetails();
        Task<SyncDismissDetails> GetSyncDismissDetails();
        Task<SyncDetails> GetSyncDetailsFromCloud();
        Task<List<CloudUpdatesEntity>> GetCloudUpdates();
        Task<RequestResponse<StationSyncInfo>> SyncStation();
        Task UpdateStationInfo(Common.Entities.Desktop.Station station);
        Task<Common.Entities.Desktop.Station> UpdateClientStationInfo(ModuleStation serverStation);
        Task<RequestResponse<Common.Entities.Desktop.Station>> GetStationInfo();
    }
}
