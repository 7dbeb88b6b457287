/*
 * Result of syncing a station: the store name, the server IP and the serverUDID value.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class StationSyncInfo
    {
        public string storeName { get; set; }
        public string serverIP { get; set; }
        public string serverUDID { get; set; }
    }
}
