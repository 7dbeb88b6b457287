/*
 * Lookup row for a dine-in table feature, keeping a name, a normalized form of that name, an
 * ordering value and the User who created it through CreatedBy.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class DineInTableDefaultFeature : EntityBase
    {
        public string name { get; set; }
        public string normalizedName { get; set; }
        public bool? isActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CreatedBy { get; set; }
        public int? displayOrder { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
    }
}
