/*
 * Holds header key names: one key for the request type plus the fixed value sent with it, and a
 * pair of keys, one for the id and one for the sync id, for each of the staff member, the station
 * and the store.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class StationSettings
    {
        public string HeaderKeyForRequestType { get; set; }
        public string HeaderKeyForRequestTypeValue { get; set; }
        public string HeaderKeyForStaffId { get; set; }
        public string HeaderKeyForStaffSyncId { get; set; }
        public string HeaderKeyForStationId { get; set; }
        public string HeaderKeyForStationSyncId { get; set; }
        public string HeaderKeyForStoreId { get; set; }
        public string HeaderKeyForStoreSyncId { get; set; }
    }
}
