/*
 * Entity for a modifier on a store item, linked through the nullable itemId and owning a
 * collection of StoreItemModifierChoice rows. Both required and maxCan are plain integers, and no
 * range is enforced here.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemModifier : EntityBase
    {
        public int? itemId { get; set; }
        public string name { get; set; }
        public int? required { get; set; }
        public int? maxCan { get; set; }
        public int? displayOrder { get; set; }
        public bool? isActive { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        public virtual ICollection<StoreItemModifierChoice> StoreItemModifierChoices { get; set; }
    }
}
