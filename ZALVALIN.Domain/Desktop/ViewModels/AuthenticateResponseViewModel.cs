/*
 * Extends the base authentication response with store, station, module and server fields.
 * AuthenticateStaffResponseViewModel and SyncOrderRequest both inherit from it, so a field added
 * here appears in both.
 */
using ZALVALIN.Domain.Common.ViewModels;

namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class AuthenticateResponseViewModel : BaseAuthenticateResponseViewModel
    {
        /// <summary>
        /// Each of store and station is given both as a numeric id and as a sync id.
        /// </summary>
        public string StoreName { get; set; }
        public int StoreId { get; set; }

        public string StoreSyncId { get; set; }

        public int StationId { get; set; }

        public string StationSyncId { get; set; }

        public int PosModuleId { get; set; }

        public bool IsServer { get; set; }

        public string ServerIPAdddress { get; set; }

        public string IP { get; set; }

        public bool IsModuleSetupPermanent { get; set; }
    }
}
