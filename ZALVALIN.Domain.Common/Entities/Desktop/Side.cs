/*
 * Table side lookup whose Id is set by the application rather than the database, reachable from
 * shapes through ShapeSide rows.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Side : EntityBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }
        public string name { get; set; }
        public int displayOrder { get; set; }
       

        public virtual ICollection<ShapeSide> ShapeSides { get; set; }

        public bool IsActive { get; set; }
    }
}
