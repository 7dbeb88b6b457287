/*
 * Carries one station's ids, names, device and server addresses, its store identity and a token.
 * ISyncDataService passes it to UpdateStationIdentity, UpdateStationInfo and UpdateOnStationReset.
 * Station and store each appear twice, as a local int id and a string sync id.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class ActivateStoreStationRequest
    {
        public int StationId { get; set; }
        public string StationSyncId { get; set; }
        public int PosModuleId { get; set; }
        public string Name { get; set; }
        public string ModuleName { get; set; }
        public string UDID { get; set; }
        public string IP { get; set; }
        public string ServerIP { get; set; }
        public string ServerUDID { get; set; }
        public int StoreId { get; set; }
        public string StoreSyncId { get; set; }
        public string StoreName { get; set; }
        public string Token { get; set; }
    }
}
