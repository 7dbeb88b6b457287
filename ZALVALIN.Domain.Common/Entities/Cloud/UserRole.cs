/*
 * Join entity that gives the user in UserId the role in RoleId.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserRole : EntityBase
    {
        public int UserId { get; set; }
        public int RoleId { get; set; }
        public virtual Role Role { get; set; }
        public virtual User User { get; set; }
    }
}
