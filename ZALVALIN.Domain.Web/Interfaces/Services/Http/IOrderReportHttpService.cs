/*
 * Declares two asynchronous order report calls. Each takes an isOnline flag alongside storeId, and
 * GetAll also pages by search text.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IOrderReportHttpService
{
    Task<RequestResponse<AllOrderViewModel>> GetAll(string storeId, bool isOnline, string searchText, int pageNo, int? pageSize);
    Task<RequestResponse<OrderViewModel>> Get(string storeId, string id, bool isOnline);
}
