/*
 * Client entity base that adds nullable sync flags and IsActive on top of the composite Id and
 * SyncId key.
 */
namespace ZALVALIN.Domain.Common.Entities
{
    public abstract class EntitySyncBaseClient : EntityBaseClient, ISyncEntity
    {
        public bool? IsOnceSynced { get; set; }
        public bool? IsUpdated { get; set; }
        public bool? IsSynced { get; set; }
        public bool IsActive { get; set; }
    }
}
