/*
 * Adds the store's id and sync id to the station authentication fields.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class StationModuleIdentity : StationAuthenticationRequest
    {
        public int StoreId { get; set; }
        public string StoreSyncId { get; set; }
    }
}
