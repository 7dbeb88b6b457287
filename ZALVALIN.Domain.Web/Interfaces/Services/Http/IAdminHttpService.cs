/*
 * Declares asynchronous admin calls over stores, each keyed by a string id. GetAllStores takes
 * search text, a page number and a nullable page size.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IAdminHttpService
{
    Task<RequestResponse<AllStoreViewModel>> GetAllStores(string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<StoreDetailsViewModel>> GetStoreDetails(string id);
    Task<RequestResponse> UpdateStoreStatus(string id);
    Task<RequestResponse> ReActivateStoreModule(string id, string stationId);
    Task<RequestResponse> ForceStopSyncInProgress(string id);
}
