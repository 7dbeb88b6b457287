/*
 * Reads the lock state of orders in one of two ways: one order by id, with its locking staff and
 * station, or every order locked by one staff member on one station.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderLockDetailSpecification : BaseSpecifcation<Order>
    {
        public OrderLockDetailSpecification(int orderId) : base(x => x.Id == orderId)
        {
            AddInclude(x => x.LockedByStaff);
            AddInclude(x => x.LockedOnStation);
        }
        /// <summary>
        /// Requires IsLocked to be true and both ids to match. No related data is loaded.
        /// </summary>
        public OrderLockDetailSpecification(int lockedByStaffId, int lockedOnStationId) : base(x => x.IsLocked == true && x.LockedByStaffId == lockedByStaffId
            && x.LockedOnStationId == lockedOnStationId)
        {
        }
    }
}
