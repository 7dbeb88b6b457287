/*
 * Selects StaffAccess rows with IsLogin set, optionally narrowed by name, by id list, by one id,
 * or by excluding a given staff member.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class LoginStaffSpecification : BaseSpecifcation<StaffAccess>
    {
        public LoginStaffSpecification() : base(x => x.IsLogin == true)
        {
        }
        /// <summary>
        /// The name is matched inside "FirstName LastName", so "n Do" matches "Ann Doe".
        /// </summary>
        public LoginStaffSpecification(string name) : base(x => x.IsLogin == true && (x.FirstName + " " + x.LastName).Contains(name))
        {
        }
        public LoginStaffSpecification(List<int> listStaff) : base(x => x.IsLogin == true && listStaff.Contains(x.Id))
        {

        }

        /// <summary>
        /// The string parameter is not read; it only sets this overload apart from the name
        /// overload.
        /// </summary>
        public LoginStaffSpecification(int id, string fake) : base(x => x.IsLogin == true && x.Id == id)
        {

        }

        /// <summary>
        /// A row passes only if both its Id and its SyncId differ from the arguments. A row that
        /// matches either one is left out.
        /// </summary>
        public LoginStaffSpecification(int id, string syncId, string fake) : base(x => x.IsLogin == true && x.Id != id && x.SyncId != syncId)
        {

        }
    }
}
