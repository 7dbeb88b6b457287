/*
 * Declares admin operations: a paged, searchable store list whose page size may be omitted, store
 * details, a status change by id alone, module reactivation per station, and forcing an
 * in-progress sync to stop.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IAdminService
    {
        Task<AllStoreViewModel> GetAllStores(string searchText, int pageNo, int? pageSize);
        Task<StoreDetailsViewModel> GetStoreDetails(int id);
        Task<RequestResponse> UpdateStatus(int id);
        Task<RequestResponse> ReActivateModule(int id, int stationId);
        Task ForceStopSyncInProgress(int storeId, int userId);
    }
}
