using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ISyncService
    {
        Task<bool> AllowUpdate(int storeId);

        /// <summary>
        /// These checks get the record's sync and status flags from the caller. No record id is
        /// passed.
        /// </summary>
        Task<bool> AllowDelete(int storeId, bool isOnceSynced);
        Task<bool> AllowInActive(int storeId, bool isOnceSynced, bool currentstatus);

        /// <summary>
        /// Get the sync record details for column values of an entity
        /// </summary>
        /// <param name="screenName">Changing ScreenName(use Constants.ScreenName)</param>
        /// <param name="listColumn">Tuple of ColumnId, Display Label, Current Value, ColumnName</param>
        /// <param name="updatedBy">Id of the user who changes the contents</param>
        List<SyncRecordDetails> GetSyncRecordDetails(string screenName, List<Tuple<int, string, string, string>> listColumn, int updatedBy);

        /// <summary>
        /// Get the sync record details for column values of an entity
        /// </summary>
        /// <param name="screenName">Changing ScreenName</param>
        /// <param name="recordId">Id of the record that are changed</param>
        /// <param name="isNew">if new record</param>
        /// <param name="listColumn">Values of the changed columns</param>
        /// <param name="updatedBy">Id of the user who changes the content</param>
        List<SyncRecordDetails> GetSyncRecordDetails(string screenName, int recordId, bool isNew, List<Tuple<string, string, string>> listColumn, int updatedBy);

        /// <summary>
        /// listUpdatedColumn defaults to null, so a call with only storeId is valid.
        /// Implementations must cope with the null list.
        /// </summary>
        ValueTask AddSyncDetails(int storeId, List<SyncRecordDetails> listUpdatedColumn = null);

        ValueTask ForceStopSyncInProgress(int storeId, int userId);

        Task<SyncDetails> GetSyncDetails(int storeId);

        Task<SyncDetails> RemoveSyncDetails(int storeId, int id);
        Task RemoveAllSync(int storeId);

        Task<List<SyncDetailsViewModel>> GetAll(int storeId);

        /// <summary>
        /// Details of the removed record
        /// </summary>
        Tuple<string,string,string> GetRecordRemovedDetails(int id);

        /// <summary>
        /// Returns the same three-string shape as GetRecordRemovedDetails and as the tuples in the
        /// second GetSyncRecordDetails overload. Results can go straight into that overload's
        /// listColumn.
        /// </summary>
        Tuple<string, string, string> GetRecordStatusDetails(bool status);

        Tuple<string, string, string> GetRecordImageChangeDetails(string oldValue, string newValue);


        /// <summary>
        /// To change the status of the sync record
        /// </summary>
        Task<RequestResponse> UpdateStatus(int storeId, int id, int userId);

        /// <summary>
        /// To delete the sync record
        /// </summary>
        Task<RequestResponse> Delete(int storeId, int id, int userId);

        /// <summary>
        /// To push changes made to client stations
        /// </summary>
        Task<RequestResponse> Push(int storeId, int id, int userId);

        Task<bool> CheckSyncInProgress(int storeId);

        /// <summary>
        /// SetSyncInProgress and FinalizeSync identify the caller by staffAccessId.
        /// ForceStopSyncInProgress and the record operations take a userId instead.
        /// </summary>
        Task SetSyncInProgress(int storeId,int staffAccessId);

        /// <summary>
        /// FinalizeSync also takes the station id, which SetSyncInProgress does not.
        /// </summary>
        Task FinalizeSync(int storeId,int staffAccessId,int stationId);

        /// <summary>
        /// To get the details of the server station
        /// </summary>
        Task<StoreModuleStation> GetServerStationDeails(int storeId);

        Task<bool> CheckIsServerStationActivated(int storeId);

        Task<bool> CheckIsServerStationSetupInProgress(int storeId);
        /// <summary>
        /// CommitSync takes no store id, unlike the other sync members.
        /// </summary>
        Task CommitSync();

    }
}
