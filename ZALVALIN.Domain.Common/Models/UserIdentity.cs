/*
 * Holds a user's numeric id, optional store and module ids, and roles kept in a single string.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class UserIdentity
    {
        public int UserId { get; set; }
        public int? StoreId { get; set; }
        public int? ModuleId { get; set; }
        public string Roles { get; set; }
    }
}
