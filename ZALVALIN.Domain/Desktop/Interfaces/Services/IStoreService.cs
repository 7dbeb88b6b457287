/*
 * Declares store, module activation, staff access and reference-data operations. The first five
 * members wrap their results in RequestResponse, and several of them take the authenticated user
 * view model. The remaining members return plain entities or view models.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IStoreService
    {
        Task<RequestResponse<IEnumerable<StoreViewModel>>> GetStores(AuthenticateResponseViewModel user);
        Task<RequestResponse<IEnumerable<StoreModuleViewModel>>> GetStoreModules(AuthenticateResponseViewModel user);
        Task<RequestResponse<string>> ActivateStoreModule(ActivateStoreStationRequest module);
        Task<RequestResponse<AuthenticateResponseViewModel>> CheckIsModuleActivated(ActivateStoreStationRequest module, AuthenticateResponseViewModel user);
        /// <summary>
        /// GetStoreAccess has three overloads. One takes a staff login request and returns a
        /// RequestResponse. One takes a pass code alone. One takes a pass code together with a
        /// station's id and sync id.
        /// </summary>
        Task<RequestResponse<AuthenticateStaffResponseViewModel>> GetStoreAccess(AuthenticateStaffRequest staffLoginDetail);
        Task<StoreAdditionalInfoViewModel> GetStoreAdditionalInfo();
        Task<AuthenticateStaffResponseViewModel> GetStoreAccess(string PassCode);
        Task<AuthenticateStaffResponseViewModel> GetStoreAccess(int stationId, string stationSyncId, string PassCode);
        Task<List<ItemVoidReason>> GetVoidReason();
        Task<Store> GetActivatedStore();
        Task<Common.Entities.Desktop.Station> GetActivatedStation();
        Task<Store> GetBySyncId(string syncId);
        Task UpdateOnSync(Store item);
    }
}
