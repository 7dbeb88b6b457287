using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using DoaminEntities = ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ITableService
    {
        Task<DineInTableViewModel> GetAll(int storeId, string searchText, int pageNo, int? pageSize);

        Task<Models.DineInTable> Get(int storeId, int id);

        Task<DineInTableViewModel> Create(int storeId);

        Task<RequestResponse> Insert(int storeId, int userId, Models.DineInTable Model);

        Task<DineInTableViewModel> Edit(int storeId, int id);

        /// <summary>
        /// Update takes a separate id before the model. The table group Update has no such
        /// parameter.
        /// </summary>
        Task<RequestResponse> Update(int storeId, int userId, int id, Models.DineInTable Model);

        /// <summary>
        /// userId comes before id, as in the table group and table feature services.
        /// </summary>
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);

        Task<RequestResponse> Delete(int storeId, int userId, int id);

        /// <summary>
        /// To get Dine in Table to setup station
        /// </summary>
        Task<List<DineInTable>> GetOnStationSetup(int storeId);

        /// <summary>
        /// To get DineInTable updates to sync
        /// Include  DineInTable, Table + Dine
        /// </summary>
        Task<List<DineInTable>> GetUpdates(int storeId);

        /// <summary>
        /// FinalizeSync and ResetSync take no store id here, unlike the table group service.
        /// </summary>
        ValueTask FinalizeSync();

        /// <summary>
        /// To reset sync records details when client reset the sync
        /// </summary>

        Task<RequestResponse> ResetSync();

    }
}
