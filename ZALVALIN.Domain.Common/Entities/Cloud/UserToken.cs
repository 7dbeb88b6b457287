/*
 * Entity holding a named token value for a user and a login provider.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserToken : EntityBase
    {
        public int UserId { get; set; }
        public string LoginProvider { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public virtual User User { get; set; }
    }
}
