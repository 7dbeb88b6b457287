using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ITableFeatureService
    {
        Task<TableFeatureViewModel> GetAll(int storeId);

        Task<TableFeature> Get(int storeId, int id);

        Task<RequestResponse> Insert(int storeId, int userId, TableFeature Model);

        Task<RequestResponse> Update(int storeId, int userId, TableFeature Model);

        /// <summary>
        /// userId comes before id here, the reverse of the printer, staff and tax services. Both
        /// are int, so a swapped call still compiles.
        /// </summary>
        Task<RequestResponse> UpdateStatus(int storeId, int userId, int id);

        Task<RequestResponse> Delete(int storeId, int userId, int id);

        Task<List<ItemCollection>> GetCollection(int storeId);

        /// <summary>
        /// To get Table Features to setup station
        /// </summary>
        Task<List<Feature>> GetOnStationSetup(int storeId);

        /// <summary>
        /// To get Table Features updates
        /// </summary>
        Task<List<Feature>> GetUpdates(int storeId);

        /// <summary>
        /// FinalizeSync and ResetSync each have two overloads, one scoped by store id and one
        /// without.
        /// </summary>
        ValueTask FinalizeSync(int storeId);

        /// <summary>
        /// To reset sync records details when client reset the sync
        /// </summary>

        Task<RequestResponse> ResetSync(int storeId);

        /// <summary>
        /// To add defaults
        /// Used on Store Creation
        /// </summary>
        Task AddDefault(int userId, int storeId);

        /// <summary>
        /// Takes entities directly, with no store id or user id.
        /// </summary>
        Task Add(List<StoreDineInTableFeature> tableFeatures);

        /// <summary>
        /// The out list uses the four-part tuple shape that ISyncService.GetSyncRecordDetails takes
        /// as listColumn.
        /// </summary>
        bool IsEqual(int tableId, int createdBy, DateTime createdOn, List<ItemCollection> listModel, List<StoreDineInTableFeatureMapping> listExisting, out List<Tuple<int, string, string, string>> difference);


        /// <summary>
        /// item is passed by ref, so the implementation may replace the caller's variable, not just
        /// change the object it points to.
        /// </summary>
        void Update(ref StoreDineInTable item, int createdBy, DateTime createdOn, List<ItemCollection> listModel);


        ValueTask FinalizeSync();

        Task<RequestResponse> ResetSync();

        Task<List<DineInTableFeature>> GetMappingUpdates(int storeId);
    }
}
