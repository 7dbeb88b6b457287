/*
 * Shift record for one date, naming the staff member involved through an id and sync id pair, with
 * open and close times that may be empty.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class StoreShiftLog:EntityBase
    {
        public DateTime ShiftDate { get; set; }
        public TimeSpan? OpenTime { get; set; }
        public TimeSpan? CloseTime { get; set; }
        public int AccessId { get; set; }
        public string? AccessSyncId { get; set; }

        [ForeignKey("AccessId,AccessSyncId")]
        public virtual StaffAccess StaffAccess { get; set; }
    }
}
