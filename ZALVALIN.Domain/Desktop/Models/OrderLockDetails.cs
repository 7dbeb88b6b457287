/*
 * Extends OrderLockDto with a locked flag and text fields showing when, how, by whom and where an
 * order was locked.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderLockDetails : OrderLockDto
    {
        public bool IsLocked { get; set; }
        public string LockedOn { get; set; }
        public string LockType { get; set; }
        public string LockedByStaff { get; set; }
        public string LockedOnStation { get; set; }
    }
}
