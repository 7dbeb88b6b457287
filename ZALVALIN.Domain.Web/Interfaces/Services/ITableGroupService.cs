using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using DomainEntities = ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    /// <summary>
    /// Same argument order as the table feature service: userId before id in UpdateStatus and
    /// Delete.
    /// </summary>
    public interface ITableGroupService
    {
        Task<TableGroupViewModel> GetAll(int storeId);

        /// <summary>
        /// Get returns the Models.TableGroup type. Station setup and updates use DineInTableGroup.
        /// </summary>
        Task<Models.TableGroup> Get(int storeId, int id);

        Task<RequestResponse> Insert(int storeId, int userId, Models.TableGroup Model);

        Task<RequestResponse> Update(int storeId, int userId, Models.TableGroup Model);

        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);

        Task<RequestResponse> Delete(int storeId, int userId, int id);

        /// <summary>
        /// To get all available items for collection
        /// </summary>
        Task<List<ItemCollection>> GetCollection(int storeId);

        /// <summary>
        /// To get Table groups to setup station
        /// </summary>
        Task<List<DineInTableGroup>> GetOnStationSetup(int storeId);

        /// <summary>
        /// FinalizeSync and ResetSync here are scoped by store id only.
        /// </summary>
        ValueTask FinalizeSync(int storeId);

        /// <summary>
        /// To reset sync records details when client reset the sync
        /// </summary>

        Task<RequestResponse> ResetSync(int storeId);

        /// <summary>
        /// To get table group updates
        /// </summary>
        Task<List<DineInTableGroup>> GetUpdates(int storeId);
    }
}
