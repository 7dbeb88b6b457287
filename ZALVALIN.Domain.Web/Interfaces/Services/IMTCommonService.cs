/*
 * Four parallel sets of calls, one for each of scale, size, weight and number. Each set can insert
 * onto a StoreItem from view models, read rows back as view models for a store and item, and
 * deactivate an item's existing rows.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IMTCommonService
    {
        /// <summary>
        /// Like the other three Insert calls, it takes the item by ref, so the argument must be a
        /// variable, and the implementation may replace the caller's StoreItem reference.
        /// </summary>
        void InsertItemScales(ref StoreItem item, List<MeasurementTypeScaleViewModel> listMeasurement);
        void InsertItemSizes(ref StoreItem item, List<MeasurementTypeSizeViewModel> listMeasurement);
        void InsertItemWeights(ref StoreItem item, List<MeasurementTypeWeightViewModel> listMeasurement);
        void InsertItemNumbers(ref StoreItem item, List<MeasurementTypeNumberViewModel> listMeasurement);

        Task<List<MeasurementTypeScaleViewModel>> GetItemScales(int storeId, int itemId);
        Task<List<MeasurementTypeSizeViewModel>> GetItemSizes(int storeId, int itemId);
        /// <summary>
        /// Named in the singular, unlike GetItemScales, GetItemSizes and GetItemNumbers, so callers
        /// must use this exact name.
        /// </summary>
        Task<List<MeasurementTypeWeightViewModel>> GetItemWeight(int storeId, int itemId);
        Task<List<MeasurementTypeNumberViewModel>> GetItemNumbers(int storeId, int itemId);

        /// <summary>
        /// These four return a plain Task, so a caller gets no result and learns of a failure only
        /// through the awaited task's exception.
        /// </summary>
        Task DeActivateItemExistingScales(int storeId, int itemId);
        Task DeActivateItemExistingSizes(int storeId, int itemId);
        Task DeActivateItemExistingWeights(int storeId, int itemId);
        Task DeActivateItemExistingNumbers(int storeId, int itemId);
    }
}
