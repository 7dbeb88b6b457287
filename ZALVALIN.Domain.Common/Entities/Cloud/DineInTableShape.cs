/*
 * Lookup row for a table shape with a name, normalized name and icon; it joins to sides through
 * DineInTableShapeSide rows and is referenced by StoreDineInTable rows.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class DineInTableShape : EntityBase
    {
        public string name { get; set; }
        public string normalizedName { get; set; }
        public string icon { get; set; }
        public bool? isActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CreatedBy { get; set; }
        public int? displayOrder { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
        public virtual ICollection<DineInTableShapeSide> DineInTableShapeSides { get; set; }
        public virtual ICollection<StoreDineInTable> StoreDineInTables { get; set; }
    }
}
