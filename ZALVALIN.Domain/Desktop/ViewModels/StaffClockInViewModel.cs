/*
 * Holds one clock record: an optional date with optional in and out times of day.
 */
namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class StaffClockInViewModel
    {
        public DateTime? ClockDate { get; set; }

        public TimeSpan? InTime { get; set; }

        public TimeSpan? OutTime { get; set; }
    }
}
