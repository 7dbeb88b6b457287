/*
 * Sync-side lookups and writes for table features and for the links between dine-in tables and
 * features. The Feature AddOnSync returns the new features, and the link overloads take them
 * together with the new tables.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ITableFeatureService
    {
        Task<Feature> GetBySyncId(string syncId);
        /// <summary>
        /// A link is found by both the feature's sync id and the table's sync id.
        /// </summary>
        Task<DineInTableFeature> GetBySyncId(string syncId, string tableSyncId);
        Task<int> GetIdOnSync(string itemSyncId, List<Feature> listNew);
        Task<List<Feature>> AddOnSync(List<Feature> listItem);
        Task UpdateOnSync(Feature item);
        Task<List<DineInTableFeature>> AddOnSync(List<DineInTableFeature> listItem, List<DineInTable> listNewTable, List<Feature> listNewFeature);
        Task UpdateOnSync(DineInTableFeature item, List<DineInTable> listNewTable, List<Feature> listNewFeature);
    }
}
