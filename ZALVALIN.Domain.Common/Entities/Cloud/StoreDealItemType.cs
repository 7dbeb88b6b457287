/*
 * Lookup of deal item types, each with a name and active flag.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDealItemType : EntityBase
    {
        public string name { get; set; }
        public string normalizedName { get; set; }
        public bool isActive { get; set; }
    }
}
