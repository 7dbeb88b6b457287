/*
 * Holds three string fields: an id, an itemId and a name.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class IdentityDTO
    {
        public string id { get; set; }
        public string itemId { get; set; }
        public string name { get; set; }
    }
}
