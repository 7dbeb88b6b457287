/*
 * Identifies a station by id and sync id, with a nullable staff access id, its sync id and a pass
 * code.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class StationAuthenticationRequest
    {
        public int Id { get; set; }
        public string SyncId { get; set; }
        public int? StaffAccessId { get; set; }
        public string StaffAccessSyncId { get; set; }
        public string PassCode { get; set; }
    }
}
