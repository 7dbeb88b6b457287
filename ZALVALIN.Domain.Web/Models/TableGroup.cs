/*
 * A table group with a name, a store id, a display order and a separate editgroupName field
 * alongside name.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class TableGroup
    {
        public int id { get; set; }
        public string itemId { get; set; }
        public string name { get; set; }
        public bool isActive { get; set; }
        public int storeId { get; set; }
        public int displayOrder { get; set; }
        public string editgroupName { get; set; }
    }
}
