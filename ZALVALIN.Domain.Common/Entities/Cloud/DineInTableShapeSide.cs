/*
 * Join row pairing a DineInTableShape with a DineInTableSide through the nullable shapeId and
 * sideId, so shapes and sides relate many to many.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class DineInTableShapeSide : EntityBase
    {
        public int? shapeId { get; set; }
        public int? sideId { get; set; }
        public bool? isActive { get; set; }
        [ForeignKey("shapeId")]
        public virtual DineInTableShape DineInTableShape { get; set; }
        [ForeignKey("sideId")]
        public virtual DineInTableSide DineInTableSide { get; set; }
        public virtual ICollection<StoreDineInTableSide> DineInTableShapeSides { get; set; }


    }
}
