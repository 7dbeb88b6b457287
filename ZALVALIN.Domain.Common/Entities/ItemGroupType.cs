/*
 * Simple lookup entity with a name, an optional active flag and an optional display order.
 */
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public class ItemGroupType:EntityBase
    {
        public string name { get; set; }
        public bool? isActive { get; set; }
        public int? displayOrder { get; set; }
    }
}
