/*
 * Workstation record with a name, device id and IP, plus the server's device id and IP and an
 * isServer flag; StoreId and StoreSyncId are plain values with no navigation.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Station : EntitySyncBaseClient
    {
        public string Name { get; set; }
        public string? ModuleName { get; set; }
        public string UDID { get; set; }
        public string? ServerUDID { get; set; }
        public int PosModuleId { get; set; }
        public string IP { get; set; }
        public string? serverIP { get; set; }
        public int StoreId { get; set; }
        public string? StoreSyncId { get; set; }
        public bool isServer { get; set; }
    }
}
