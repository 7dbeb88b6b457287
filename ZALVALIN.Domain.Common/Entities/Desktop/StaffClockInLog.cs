/*
 * Clock-in record for a staff member on one date; InTime and OutTime are nullable, so a row can
 * exist before either one is filled.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class StaffClockInLog : EntityBase
    {
        public DateTime ClockDate { get; set; }
        public TimeSpan? InTime { get; set; }
        public TimeSpan? OutTime { get; set; }
        public int AccessId { get; set; }
        public string? AccessSyncId { get; set; }

        [ForeignKey("AccessId,AccessSyncId")]
        public virtual StaffAccess StaffAccess { get; set; }
    }
}
