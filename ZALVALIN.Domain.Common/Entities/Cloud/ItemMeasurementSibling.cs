/*
 * Self-referencing link between two ItemMeasurement rows: measurementId names the measurement and
 * siblingId the related sub-unit, each with its own navigation so EF keeps the two relationships
 * apart.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurementSibling : EntityBase
    {
        public Nullable<int> measurementId { get; set; }
        public Nullable<int> siblingId { get; set; }
        public Nullable<bool> isActive { get; set; }
        [ForeignKey("measurementId")]
        public virtual ItemMeasurement ItemMeasurement { get; set; }
        [ForeignKey("siblingId")]
        public virtual ItemMeasurement UnitUsedMeasurementSubUnit { get; set; }
    }
}
