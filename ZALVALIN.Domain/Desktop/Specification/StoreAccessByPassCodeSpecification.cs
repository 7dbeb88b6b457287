/*
 * Finds staff access records whose pass code matches exactly, loading each record's login station.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class StoreAccessByPassCodeSpecification : BaseSpecifcation<StaffAccess>
    {
        public StoreAccessByPassCodeSpecification(string passCode) : base(x => x.passCode == passCode)
        {
            AddInclude(x => x.LogInStation);
        }
    }
}
