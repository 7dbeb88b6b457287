/*
 * Entity linking the user in UserId to an external login provider and the key that provider uses
 * for that user.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class UserLogin : EntityBase
    {
        public string LoginProvider { get; set; }
        public string ProviderKey { get; set; }
        public string ProviderDisplayName { get; set; }
        public int UserId { get; set; }
        public virtual User User { get; set; }
    }
}
