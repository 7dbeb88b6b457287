/*
 * Station management for a store. It provides lookups that return cloud entities or view models,
 * and writes that return a RequestResponse; all but Insert and Update take the record id. A sync
 * trio, GetUpdates, FinalizeSync and ResetSync, works with desktop Station rows.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IModuleStationService
    {
        Task<List<StoreModuleStation>> GetAllStation(int storeId);
        Task<StoreModuleStation> GetStation(int storeId, int stationId);
        /// <summary>
        /// Has the same parameters and return type as GetStation, so only the name tells the two
        /// apart.
        /// </summary>
        Task<StoreModuleStation> GetStationCloud(int storeId, int stationId);
        Task<ModuleStationViewModel> GetAll(int storeId);
        Task<List<ItemCollection>> GetAllModule(int storeId);
        Task<ModuleStationViewModel> Get(int storeId, int id);
        Task<RequestResponse> Insert(int storeId, int userId, ModuleStation Model);
        Task<RequestResponse> Update(int storeId, int userId, ModuleStation Model);
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);
        Task<RequestResponse> Delete(int storeId, int userId, int id);
        /// <summary>
        /// Returns a ValueTask, which should be awaited once and not stored for reuse. ResetSync,
        /// by contrast, reports through a RequestResponse.
        /// </summary>
        ValueTask FinalizeSync();
        Task<RequestResponse> ResetSync();
        Task<List<ZALVALIN.Domain.Common.Entities.Desktop.Station>> GetUpdates(int storeId);
    }
}
