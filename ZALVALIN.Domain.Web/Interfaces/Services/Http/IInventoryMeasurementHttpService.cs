/*
 * Declares asynchronous calls for InventoryMeasurement within one store. Insert and Update take
 * the model first and storeId second.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryMeasurementHttpService
{
    Task<RequestResponse<InventoryMeasurementViewModel>> GetAll(string storeId);
    /// <summary>
    /// GetAllList returns plain InventoryMeasurement entries. GetAll returns them inside an
    /// InventoryMeasurementViewModel.
    /// </summary>
    Task<RequestResponse<List<InventoryMeasurement>>> GetAllList(string storeId);
    Task<RequestResponse<InventoryMeasurement>> Get(string storeId, string id);
    Task<RequestResponse> Insert(InventoryMeasurement model, string storeId);
    Task<RequestResponse> Update(InventoryMeasurement model, string storeId);
    Task<RequestResponse> UpdateStatus(string storeId, string id);
    Task<RequestResponse> Delete(string storeId, string id);
}
