/*
 * Declares three asynchronous calls for receiving purchase orders in one store. Get and Insert use
 * the InventoryPurchaseOrder type.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IInventoryReceivePurchaseOrderHttpService
{
    Task<RequestResponse<List<ItemCollection>>> GetAll(string storeId);
    Task<RequestResponse<InventoryPurchaseOrder>> Get(string storeId, string id);
    Task<RequestResponse> Insert(string storeId, InventoryPurchaseOrder Model);
}
