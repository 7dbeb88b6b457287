/*
 * Contract for entities that carry three nullable sync state flags plus a required active flag.
 */
namespace ZALVALIN.Domain.Common.Entities
{
    public interface ISyncEntity
    {
        bool? IsOnceSynced { get; set; }
        bool? IsUpdated { get; set; }
        bool? IsSynced { get; set; }
        bool IsActive { get; set; }
    }
}
