/*
 * Item group template with a name, image, background and display order, where every scalar column
 * is nullable and CreatedBy links to the User who created it.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class DefaultItemGroup : EntityBase
    {
        public string? name { get; set; }
        public bool? isActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? CreatedBy { get; set; }
        public int? displayOrder { get; set; }
        public string? ImagePath { get; set; }
        public string? itemsBackground { get; set; }
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }
    }
}
