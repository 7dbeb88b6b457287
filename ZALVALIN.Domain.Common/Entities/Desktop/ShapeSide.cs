/*
 * Join row between Shape and Side; both ids are non-nullable ints, so each row must name a shape
 * and a side.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class ShapeSide:EntityBaseClient
    {
        public int shapeId { get; set; }        
        public virtual Shape Shape { get; set; }
        
        public int sideId { get; set; }        
        public virtual Side Side { get; set; }
        
        public bool IsActive { get; set; }

        public virtual ICollection<DineInTableShapeSide> DineInTableShapeSides { get; set; }
    }
}
