/*
 * Declares asynchronous module station calls for one store. Insert and Update take storeId before
 * the ModuleStation.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IModuleStationHttpService
{
    Task<RequestResponse<ModuleStationViewModel>> GetAll(string storeId);
    /// <summary>
    /// Get returns the same ModuleStationViewModel type that GetAll does.
    /// </summary>
    Task<RequestResponse<ModuleStationViewModel>> Get(string storeId, string id);
    Task<RequestResponse> Insert(string storeId, ModuleStation model);
    Task<RequestResponse> Update(string storeId, ModuleStation model);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
