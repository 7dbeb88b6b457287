/*
 * Declares store-scoped CRUD for inventory measurements, where Insert and Update take an extra
 * measurementId, plus three lookups that return ItemCollection lists without any store id.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface IInventoryMeasurementService
    {
        Task<List<InventoryMeasurement>> GetAll(int storeId);

        Task<InventoryMeasurement> Get(int storeId, int id);

        /// <summary>
        /// measurementId is separate from the record id. In Update, id comes before storeId and
        /// measurementId, and all three are ints, so positional mix-ups compile.
        /// </summary>
        Task<RequestResponse> Insert(InventoryMeasurement model, int storeId, int userId, int measurementId);

        Task<RequestResponse> Update(InventoryMeasurement model, int id, int storeId, int measurementId);

        Task<RequestResponse> UpdateStatus(int storeId, int id);

        Task<RequestResponse> Delete(int storeId, int id);

        Task<List<ItemCollection>> GetCollection(int storeId);

        /// <summary>
        /// These three lookups take no storeId, so nothing in the signature lets their results vary
        /// by store.
        /// </summary>
        Task<List<ItemCollection>> GetInventoryMeasurementTypeScale();

        Task<List<ItemCollection>> GetInventoryMeasurementTypeSize();

        Task<List<ItemCollection>>  GetInventoryMeasurementTypeWeight();
    }
}
