/*
 * Sends the point-of-sale order requests to the Order and Menu actions of an HTTP API and returns
 * the API's RequestResponse wrappers or the data inside them. Before each request, the inherited
 * headerList is refilled from accountService.GetHeaders(), and SetEndPoint builds the address.
 * Order-specific action names are put together from TypeName, so saving a TakeAway order posts to
 * "SaveTakeAwayOrder". Some methods return the whole wrapper, so callers can read status and
 * message. Others return only its data, which is null when the response is null. GetOrder receives
 * the order as a JObject and turns it into the concrete class for the order type it was asked for.
 */
using Newtonsoft.Json.Linq;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;

namespace ZALVALIN.Services.Station
{
    public class OrderService : BaseHttpService, IOrderService
    {
        /// <summary>
        /// Supplies the request headers; every method reads them again just before it sends.
        /// </summary>
        private readonly IAccountService accountService;

        /// <summary>
        /// The base is given "Order". The Menu-controller calls below pass "Menu" to SetEndPoint
        /// explicitly, and the other calls pass no controller.
        /// </summary>
        public OrderService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Order")
        {
            this.accountService = accountService;
        }

        /// <summary>
        /// Gives the saved order, or null when there is no response or it carries no data. For
        /// example, a DriveThru order goes to "SaveDriveThruOrder".
        /// </summary>
        public async Task<Order> SaveOrder(IOrder order)
        {
            var response = await Post<Order>(order, $"Save{TypeName(order.OrderType)}Order");
            return response?.data;
        }

        /// <summary>
        /// The anonymous object's property names become the JSON field names of the body, so
        /// renaming these parameters changes what the API receives.
        /// </summary>
        public Task<RequestResponse<Order>> UpdateOrder(IOrder order, List<OrderItem> listOrderItem, int approvedByStaffAccessId, string approvedByStaffAccessSyncId)
        {
            return Post<Order>(new { order, listOrderItem, approvedByStaffAccessId, approvedByStaffAccessSyncId }, $"Update{TypeName(order.OrderType)}Order");
        }

        /// <summary>
        /// Calls PostItemAsync directly rather than Post&lt;T&gt;, because the answer is the plain
        /// RequestResponse, which has no data.
        /// </summary>
        public async Task<RequestResponse> SettleOrder(IOrder order)
        {
            headerList = accountService.GetHeaders();
            return await httpService.PostItemAsync<RequestResponse, IOrder>(order, headerList, SetEndPoint($"Settle{TypeName(order.OrderType)}Order"));
        }

        public async Task<RequestResponse<IOrder>> GetOrder(int id, enumOrderType orderType)
        {
            headerList = accountService.GetHeaders();
            // The data is read as a raw JObject because its concrete class depends on orderType,
            // which is only chosen below.
            var response = await httpService.GetItemAsync<RequestResponse<JObject>>(OrderParams(id, orderType), SetEndPoint("GetOrder"), string.Empty, headerList);
            // With no response at all, the caller gets null rather than a wrapper with a failed
            // status.
            if (response == null)
            {
                return null;
            }
            // Any order type other than the three named here becomes a DeliveryOrder, which
            // matches the "Delivery" fallback in TypeName.
            var orderClass = orderType switch
            {
                enumOrderType.DineIn => typeof(DineInOrder),
                enumOrderType.TakeAway => typeof(TakeAwayOrder),
                enumOrderType.DriveThru => typeof(DriveThruOrder),
                _ => typeof(DeliveryOrder)
            };
            // The API's status and message are kept. When data is null, the new wrapper's data is
            // null too.
            return RequestResponse<IOrder>.GetRespnose(response.status, response.message, (IOrder)response.data?.ToObject(orderClass));
        }

        public async Task<List<PrinterContent>> GetKitchenSlip(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter, SlipType slipType)
        {
            // The property names Printer and SlipType are spelled out so that the JSON body uses
            // those names.
            var response = await Post<List<PrinterContent>>(new { order, dbOrder, Printer, listItemPrinter, SlipType = slipType }, $"Get{TypeName(order.OrderType)}KitchenSlip");
            return response?.data;
        }

        public async Task<List<PrinterContent>> GetKitchenSlipOnOrderUpdate(IOrder order, Order dbOrder, printer Printer, List<ItemPrinter> listItemPrinter)
        {
            // The same as GetKitchenSlip, but without a slip type, and posted to the
            // "GetKitchenSlipOn…OrderUpdate" action.
            var response = await Post<List<PrinterContent>>(new { order, dbOrder, Printer, listItemPrinter }, $"GetKitchenSlipOn{TypeName(order.OrderType)}OrderUpdate");
            return response?.data;
        }

        public async Task<List<PrinterContent>> GetCustomerSlip(int id, enumOrderType orderType, bool openCashDrawer = true)
        {
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<List<PrinterContent>>>(OrderParams(id, orderType), SetEndPoint("GetCustomerSlip"), string.Empty, headerList);
            var listSlipContent = response?.data;
            // When openCashDrawer is false, every OpenCashDrawer command is removed, so the slip
            // prints without opening the drawer. A null list stays null.
            if (!openCashDrawer)
            {
                listSlipContent?.RemoveAll(x => x.commandType == PrintCommandType.OpenCashDrawer);
            }
            return listSlipContent;
        }

        public async Task<List<PrinterContent>> GetVoidOrderKitchenSlip(IOrder order)
        {
            var response = await Post<List<PrinterContent>>(order, $"Get{TypeName(order.OrderType)}VoidOrderKitchenSlip");
            return response?.data;
        }

        public Task<RequestResponse<OrderLockDetails>> Lock(OrderLockDetails lockDetails)
        {
            // The caller gets the whole wrapper, so a refused lock can be told apart by its status
            // and message.
            return Post<OrderLockDetails>(lockDetails, "Lock");
        }

        public async Task<RequestResponse> UnLock(OrderLockDetails lockDetails)
        {
            headerList = accountService.GetHeaders();
            return await httpService.PostItemAsync<RequestResponse, OrderLockDetails>(lockDetails, headerList, SetEndPoint("UnLock"));
        }

        /// <summary>
        /// The body is the same as in UnLock; only the action name "UnLockAll" differs.
        /// </summary>
        public async Task<RequestResponse> UnLockAll(OrderLockDetails lockDetails)
        {
            headerList = accountService.GetHeaders();
            return await httpService.PostItemAsync<RequestResponse, OrderLockDetails>(lockDetails, headerList, SetEndPoint("UnLockAll"));
        }

        #region Locked orders (Menu controller)

        public Task<RequestResponse<List<LockedOrderFullDetails>>> GetAllLocked(string orderNo)
        {
            headerList = accountService.GetHeaders();
            // Sends the order number as the single query value "orderNo".
            return httpService.GetItemAsync<RequestResponse<List<LockedOrderFullDetails>>>(new Dictionary<string, string> { { nameof(orderNo), orderNo } }, SetEndPoint("GetAllLocked", "Menu"), string.Empty, headerList);
        }

        /// <summary>
        /// This overload posts the list of order ids as the body to "UnlockOrders". The string
        /// overload below posts a single order number as the body to "UnlockOrder".
        /// </summary>
        public Task<RequestResponse<List<LockedOrderFullDetails>>> UnLock(List<int> listOrder)
        {
            return Post<List<LockedOrderFullDetails>>(listOrder, "UnlockOrders", "Menu");
        }

        public Task<RequestResponse<List<LockedOrderFullDetails>>> UnLock(string orderNo)
        {
            return Post<List<LockedOrderFullDetails>>(orderNo, "UnlockOrder", "Menu");
        }

        #endregion

        /// <summary>
        /// The shared path for the generic posts: it refreshes the headers, then posts the item to
        /// the action on the given controller, or on no controller when that argument is null.
        /// </summary>
        private Task<RequestResponse<T>> Post<T>(object item, string action, string controller = null)
        {
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse<T>, object>(item, headerList, SetEndPoint(action, controller));
        }

        private static Dictionary<string, string> OrderParams(int id, enumOrderType orderType)
        {
            // The order type is sent as its integer value, not as its name.
            return new Dictionary<string, string> { { nameof(id), id.ToString() }, { nameof(orderType), ((int)orderType).ToString() } };
        }

        /// <summary>
        /// the order type as the Order controller's actions name it, e.g. Save{DineIn}Order
        /// </summary>
        private static string TypeName(enumOrderType orderType)
        {
            // The fallback sends every other order type to the Delivery action, the same as the
            // class choice in GetOrder.
            return orderType switch
            {
                enumOrderType.DineIn => "DineIn",
                enumOrderType.TakeAway => "TakeAway",
                enumOrderType.DriveThru => "DriveThru",
                _ => "Delivery"
            };
        }
    }
}
