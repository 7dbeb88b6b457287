/*
 * Contract for store setup and station identity. It lists stations, stores and store modules for
 * an authenticated cloud user. It checks and performs store station activation with an access
 * token, and reports a station reset to the cloud. It also resolves the image folders and reads
 * additional store info, void reasons, and server info by store sync id and device id.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IStoreService
    {
        Task<RequestResponse<List<ModuleStation>>> GetStations(AuthenticateResponseViewModel user);
        Task<RequestResponse<IEnumerable<StoreViewModel>>> GetStores(AuthenticateResponseViewModel user);
        Task<RequestResponse<IEnumerable<StoreModuleViewModel>>> GetStoreModules(AuthenticateResponseViewModel user);
        Task<RequestResponse<AuthenticateResponseViewModel>> CheckIsStationActivated(ActivateStoreStationRequest module, string accessToken);
        Task<RequestResponse<string>> ActivateStoreStation(ActivateStoreStationRequest module, string accessToken);
        Task<RequestResponse> UpdateCloudOnStationReset(ActivateStoreStationRequest stationInfo);
        string GetImageFolder();
        string GetDefaultImageFolder();
        Task<RequestResponse<StoreAdditionalInfoViewModel>> GetStoreAdditionalInfo(ModuleStation station);
        Task<RequestResponse<List<ItemVoidReason>>> GetVoidReason();
        Task<RequestResponse<ModuleStation>> GetServerInfoFromCloud(string storeSyncId, string deviceId);
    }
}
