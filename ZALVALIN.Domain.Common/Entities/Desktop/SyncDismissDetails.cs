/*
 * Records a dismissal time and a minute count for a staff member, who is linked through an id and
 * sync id pair.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class SyncDismissDetails: EntityBase
    {
        public DateTime DismissedWhen { get; set; }
        public int DismissForMinutes { get; set; }
        public int StaffAccessId { get; set; }
        public string? StaffAccessSyncId { get; set; }

        [ForeignKey("StaffAccessId,StaffAccessSyncId")]
        public StaffAccess StaffAccess { get; set; }
    }
}
