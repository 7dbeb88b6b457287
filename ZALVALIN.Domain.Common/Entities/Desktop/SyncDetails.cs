/*
 * Row that holds a single timestamp, AvailableWhen, beyond its base fields.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class SyncDetails : EntityBase
    {
        public DateTime AvailableWhen { get; set; }
    }
}
