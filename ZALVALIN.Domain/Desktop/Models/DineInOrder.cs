/*
 * Adds the guest and the table, held by local id, sync id and name.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class DineInOrder : BaseOrder
    {
        public string Guest { get; set; }
        public int TableId { get; set; }
        public string TableSyncId { get; set; }
        public string TableName { get; set; }
    }
}
