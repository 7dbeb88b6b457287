/*
 * Entity holding one claim type and value pair for the user named by UserId.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserClaim : EntityBase
    {
        public int UserId { get; set; }
        public string ClaimType { get; set; }
        public string ClaimValue { get; set; }
        public virtual User User { get; set; }
    }
}
