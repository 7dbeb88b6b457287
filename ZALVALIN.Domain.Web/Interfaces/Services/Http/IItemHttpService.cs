/*
 * Declares asynchronous item calls for one store. Most of them take an explicit endPoint string
 * alongside storeId. GetAllItems pages by search text, page number and a nullable page size.
 * Separate view models serve create, insert, details and edit. The collection lookups and
 * GetAllDayPrice take no endPoint.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IItemHttpService
{
    Task<RequestResponse<FileResult>> UpdateItemImage(FileModel model, string storeId, string endPoint);
    Task<RequestResponse<ItemViewModel>> GetAllItems(string storeId, string searchText, int pageNo, int? pageSize,
        string endPoint);
    Task<RequestResponse<ItemCreateViewModel>> GetCreateItem(string storeId, string endPoint);
    Task<RequestResponse> InsertItem(ItemInsertViewModel model, string storeId, string endPoint);
    Task<RequestResponse<ItemInsertViewModel>> GetItemDetails(string storeId, string itemId, string endPoint);
    Task<RequestResponse<ItemEditViewModel>> EditItemDetails(string storeId, string itemId, string endPoint);
    Task<RequestResponse> UpdateItem(ItemInsertViewModel model, string storeId, string endPoint);
    Task<RequestResponse> DeleteItem(string storeId, string itemId, string endPoint);
    Task<RequestResponse> UpdateStatusItem(string storeId, string itemId, string endPoint);
    /// <summary>
    /// This overload and the one below differ only by itemType. Both take groupId as an int, while
    /// GetItemCollectionByGroup takes it as a string.
    /// </summary>
    Task<RequestResponse<List<ItemCollection>>> GetItemCollection(string storeId, int groupId, int itemType);
    Task<RequestResponse<List<ItemCollection>>> GetItemCollectionByGroup(string storeId, string groupId);
    Task<RequestResponse<List<ItemCollection>>> GetItemCollection(string storeId, int groupId);
    Task<RequestResponse<List<ItemCollection>>> GetSizeCollection(string storeId, string itemId);
    /// <summary>
    /// sizeId is nullable, so a price can be requested without a size. The result is a decimal
    /// inside RequestResponse.
    /// </summary>
    Task<RequestResponse<decimal>> GetAllDayPrice(string storeId, string itemId, int? sizeId);
}
