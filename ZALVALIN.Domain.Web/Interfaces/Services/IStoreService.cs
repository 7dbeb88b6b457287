using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;
using DomainEntities = ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    using Station = ZALVALIN.Domain.Common.Entities.Desktop.Station;
    /// <summary>
    /// Store operations for the web side. Return types mix cloud entities, written through the
    /// DomainEntities alias, with the unqualified Store and Station types. The unqualified Store is
    /// a different type from DomainEntities.Store, so check which one a method returns.
    /// </summary>
    public interface IStoreService
    {
        /// <summary>
        /// Get all stores created by user
        /// </summary>
        Task<List<DomainEntities.Store>> GetAll(int userId);

        /// <summary>
        /// Get modules for this store
        /// </summary>
        Task<IEnumerable<StoreModuleViewModel>> GetStoreModules(int userId, int storeId);

        /// <summary>
        /// To activate the station
        /// </summary>
        Task<RequestResponse> ActivateStoreStation(int userId, int storeId, int posModuleId, int stationId, string UDID, string IP);

        /// <summary>
        /// To update the station details
        /// </summary>
        Task<RequestResponse> UpdateStationInfo(int userId, int storeId, int posModuleId, int stationId, string UDID, string IP);

        /// <summary>
        /// To Check whether the station is activated
        /// </summary>
        Task<RequestResponse> CheckIsStationActivated(int userId, int storeId, int posModuleId, int stationId, string ipAddress);

        /// <summary>
        /// To get the details of the server station
        /// </summary>
        Task<DomainEntities.StoreModuleStation> GetServerStation(int storeId, string deviceId);

        /// <summary>
        /// This overload takes no device id and returns a ModuleStation model, while the other
        /// overload returns the StoreModuleStation entity.
        /// </summary>
        Task<ModuleStation> GetServerStation(int storeId);

        /// <summary>
        /// Looks up one station of the store by its id and returns the cloud StoreModuleStation
        /// entity.
        /// </summary>
        Task<DomainEntities.StoreModuleStation> GetStation(int storeId, int stationId);

        /// <summary>
        /// To get the details of the store access based on the staff pin
        /// </summary>

        Task<DomainEntities.StoreStaffAccess> GetStoreAccess(int storeId, string passCode);

        /// <summary>
        /// To get store details
        /// used to get store name of activated station id
        /// </summary>
        Task<DomainEntities.Store> GetStoreDetails(int storeId, int userId);

        /// <summary>
        /// To get store details for edit store
        /// </summary>
        Task<QuickSetupViewModel> GetDetails(int storeId, int userId);

        /// <summary>
        /// To get store overall information
        /// used in main app
        /// </summary>
        Task<StoreViewModel> GetStoreAllDetails(int storeId, int userId);

        /// <summary>
        /// To get the store name of the activated station id
        /// </summary>
        Task<String> GetStoreName(int storeId, int userId);

        /// <summary>
        /// To get all store details to sync
        /// Include store address, business classification, taxes, discounts
        /// </summary>
        Task<Store> GetStoreDetailsIncludeType(int storeId);

        /// <summary>
        /// To get all stations of that store
        /// </summary>
        Task<List<Station>> GetStations(int userId, int storeId);

        /// <summary>
        /// Checks whether a store name already exists, given the user id.
        /// </summary>
        Task<Boolean> IsStoreAlreadyExists(String storeName, int userId);

        /// <summary>
        /// To get the details to setup store for the first time
        /// </summary>
        Task<QuickSetupViewModel> GetQuickSetup(int userId);

        /// <summary>
        /// To setup new store
        /// To adding new store after login
        /// </summary>
        Task<RequestResponse> SetupNewStore(DomainEntities.Store storeBasicDetails, int userId);
        
        /// <summary>
        /// To add store basic details
        /// used in store setup
        /// </summary>
        Task<DomainEntities.Store> AddStoreBasicDetails(DomainEntities.Store storeBasicDetails, int userId, String SetupType);

        /// <summary>
        /// Setup the first store
        /// </summary>
        Task<RequestResponse> QuickSetupFirstStore(QuickSetup Model, int userId);

        /// <summary>
        /// Looks the store up by id alone; unlike GetStoreDetails, it takes no userId.
        /// </summary>
        Task<DomainEntities.Store> GetStoreById(int storeId);

        /// <summary>
        /// To get the business classifications
        /// </summary>
        Task<BusinessClassification> GetBusinessClassifications();

        /// <summary>
        /// Saves StoreViewModel changes for storeId on behalf of userId.
        /// </summary>
        Task<RequestResponse> Update(StoreViewModel Model, int storeId, int userId);

        /// <summary>
        /// To upload the additional info - store logo
        /// </summary>
        Task<RequestResponse<FileResult>> UpdateStoreAdditionalInfo(int storeId, int userId,FileModel Model);

        /// <summary>
        /// Reads back the additional info that UpdateStoreAdditionalInfo saves, such as the store
        /// logo.
        /// </summary>
        Task<StoreAdditionalInfoViewModel> GetStoreAdditionalInfo(int storeId, int userId);

        /// <summary>
        /// To get store details updates to sync to next stations
        /// Includes Store Address, Store business classification, Tax, Discounts, Store Logo if changed
        /// </summary>
        Task<Store> GetUpdates(int storeId);

        /// <summary>
        /// This returns a ValueTask, which must be awaited only once and never awaited twice.
        /// </summary>
        ValueTask FinalizeSync(int storeId);


        /// <summary>
        /// Resets the sync state of a single store, the same storeId that FinalizeSync and
        /// GetUpdates take.
        /// </summary>
        Task<RequestResponse> ResetSync(int storeId);

        /// <summary>
        /// To re-activate the station when it is reset
        /// </summary>
        Task<RequestResponse> UpdateOnStationReset(int storeId, int stationId, String UDID, String IP);
    }
}
