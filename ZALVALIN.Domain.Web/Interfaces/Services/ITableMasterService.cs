/*
 * Declares reads of table shapes, sides and their mappings, plus helpers that compare and apply a
 * table's shape-side choices and handle their sync. The alias makes the bare name
 * DineInTableShapeSide mean the cloud entity, while the form type is written
 * Models.DineInTableShapeSide.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using DineInTableShapeSide = ZALVALIN.Domain.Common.Entities.Cloud.DineInTableShapeSide;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ITableMasterService
    {
        Task<List<Shape>> GetShapes();

        Task<List<Side>> GetSides();

        Task<List<ShapeSide>> GetShapeSideMapping();

        Task<List<DineInTableFeature>> GetFeaturesMapping(int storeId);

        Task<List<DineInTableShapeSide>> GetTableShapeSideMapping(int storeId);

        Task<List<ItemCollection>> GetShapeSides(int storeId, int shapeId);

        Task<List<ItemCollection>> GetShapeCollection();

        /// <summary>
        /// Compares the submitted shape sides with the table's stored StoreDineInTableSide rows and
        /// returns the changes through difference. The difference tuples have the same shape as the
        /// listColumn tuples taken by ISyncService.GetSyncRecordDetails.
        /// </summary>
        bool IsEqual(int tableId, int createdBy, DateTime createdOn, List<Models.DineInTableShapeSide> listModel, List<StoreDineInTableSide> listExisting, out List<Tuple<int, string, string, string>> difference);


        /// <summary>
        /// The table is passed by ref, so the call may change or replace the caller's
        /// StoreDineInTable variable.
        /// </summary>
        void Update(ref StoreDineInTable item, int createdBy, DateTime createdOn, List<Models.DineInTableShapeSide> listModel);


        ValueTask FinalizeSync();

        /// <summary>
        /// To reset sync records details when client reset the sync
        /// </summary>
        Task<RequestResponse> ResetSync();

        /// <summary>
        /// To get the table shape updates
        /// </summary>
        Task<List<DineInTableShapeSide>> GetUpdates(int storeId);
    }
}
