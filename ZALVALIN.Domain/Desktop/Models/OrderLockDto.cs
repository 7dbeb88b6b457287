/*
 * Carries an order's id and type, plus the ids of its lock type, locking staff and station.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderLockDto
    {
        public int OrderId { get; set; }
        public enumOrderType OrderType { get; set; }
        public int LockTypeId { get; set; }
        public int LockedByStaffId { get; set; }
        public int LockedOnStationId { get; set; }
    }
}
