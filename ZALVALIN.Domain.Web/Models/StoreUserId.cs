/*
 * Wraps a single int id in its own object type.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class StoreUserId
    {
        public int id { get; set; }
    }
}
