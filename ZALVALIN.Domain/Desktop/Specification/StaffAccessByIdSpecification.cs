/*
 * Finds staff access records either by id on a given login station or by sync id alone.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class StaffAccessByIdSpecification : BaseSpecifcation<StaffAccess>
    {
        /// <summary>
        /// Both the record id and the login station id must match.
        /// </summary>
        public StaffAccessByIdSpecification(int stationId, int staffAccessId) : base(x => x.Id == staffAccessId && x.LogInStationId == stationId)
        {
        }
        /// <summary>
        /// This overload ignores the station.
        /// </summary>
        public StaffAccessByIdSpecification(string syncId) : base(x => x.SyncId == syncId)
        {
        }
    }
}
