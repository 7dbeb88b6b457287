/*
 * Table shape lookup whose Id is supplied by the application rather than generated by the
 * database, linked to sides through ShapeSide and to dine-in tables.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Shape:EntityBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }
        public string name { get; set; }
        public int displayOrder { get; set; }
        
        public bool IsActive { get; set; }
        public virtual ICollection<ShapeSide> ShapeSides { get; set; }

        public virtual ICollection<DineInTable> DineInTables { get; set; }
    }
}
