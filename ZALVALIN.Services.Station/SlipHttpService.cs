/*
 * Wraps the HTTP endpoints for order slips and printing. Each request method refreshes the
 * inherited headerList from accountService, builds the route with SetEndPoint, and either sends a
 * GET through httpService.GetItemAsync or posts a body through httpService.PostItemAsync. Most GET
 * methods hand back only the response's data payload, while the POST methods return the whole
 * RequestResponse. GetItemUniquePrinter and GetPrinterItem make no calls: they take the
 * item-to-printer list fetched by GetItemsPrinter and group order items by printer.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Common.Models;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
#nullable disable
namespace ZALVALIN.Services.Station
{
    /// <summary>
    /// The constructor passes "Slip" to the base class along with the settings and httpService.
    /// SetEndPoint then turns action names into request routes.
    /// </summary>
    public class SlipHttpService : BaseHttpService, ISlipHttpService
    {
        private readonly IAccountService accountService;

        public SlipHttpService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings,IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Slip")
        {
            this.accountService = accountService;
        }
        public Task<RequestResponse<Printer>> GetDefaultPrinter()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<Printer>>(null, SetEndPoint("GetDefaultPrinter"),
                "", headerList);
        }
        /// <summary>
        /// listItem goes out unchanged as the "itemIds" query parameter. Returns null when the
        /// response itself is null.
        /// </summary>
        public async Task<List<ItemPrinter>> GetItemsPrinter(string listItem)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("itemIds", listItem);
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<List<ItemPrinter>>>(parameters, SetEndPoint("GetItemsPrinter"),
                "", headerList);
            return response?.data;
        }

        /// <summary>
        /// Both branches call the same "GetOrderNotPrintCount" action. A levelId of 2 or less asks
        /// with no parameters; any higher level sends StaffParam(). For example, levelId 1 uses the
        /// unfiltered call and levelId 3 uses the staff call.
        /// </summary>
        public async Task<int> GetOrderNotPrintCount(int levelId)
        {
            int count = 0;
            if (levelId <= 2)
            {
                count = await GetOrderNotPrintCount();
            }
            else
            {
                count = await GetStaffOrderNotPrintCount();
            }
            return count;
        }
        /// <summary>
        /// The staff variant of the count, sent with StaffParam() as query parameters.
        /// </summary>
        private async Task<int> GetStaffOrderNotPrintCount()
        {
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<int>>(StaffParam(), SetEndPoint("GetOrderNotPrintCount"),
                "", headerList);           
            return response.data;
        }
        private async Task<int> GetOrderNotPrintCount()
        {
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<int>>(null, SetEndPoint("GetOrderNotPrintCount"),
                "", headerList);
            return response.data;
        }
        /// <summary>
        /// Filtered with StaffParam(), unlike GetAllOrders, which sends no parameters.
        /// </summary>
        public async Task<List<OrderDetails>> GetMyOrders()
        {
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(StaffParam(), SetEndPoint("GetMyOrders"),
                "", headerList);
            
            return response?.data;
        }
        public async Task<List<OrderDetails>> GetAllOrders()
        {
            headerList = accountService.GetHeaders();
            var response = await httpService.GetItemAsync<RequestResponse<List<OrderDetails>>>(null, SetEndPoint("GetAllOrders"),
                "", headerList);

            return response?.data;
        }
        /// <summary>
        /// The order id alone is the posted body. The same body shape is used by UpdatePrintable
        /// and UpdateNotPrintable.
        /// </summary>
        public async Task<RequestResponse> UpdatePrintStatus(int orderId)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, int>(orderId, headerList, SetEndPoint("UpdatePrintStatus"), "");
            return response;
        }
        public async Task<RequestResponse> UpdatePrintable(int orderId)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, int>(orderId, headerList, SetEndPoint("UpdatePrintable"), "");
            return response;
        }
        public async Task<RequestResponse> UpdateItemsPrintable(OrderPrintableItem listPrintableItem)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, OrderPrintableItem>(listPrintableItem, headerList, SetEndPoint("UpdateItemsPrintable"), "");
            return response;
        }
        public async Task<RequestResponse> UpdateItemsPrinted(OrderPrintableItem listPrintableItem)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, OrderPrintableItem>(listPrintableItem, headerList, SetEndPoint("UpdateItemsPrinted"), "");
            return response;
        }
        public async Task<RequestResponse> UpdateNotPrintable(int orderId)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, int>(orderId, headerList, SetEndPoint("UpdateNotPrintable"), "");
            return response;
        }
        /// <summary>
        /// Posts the whole id array as the body of a single request.
        /// </summary>
        public async Task<RequestResponse> CancelPrint(int[] orderId)
        {
            headerList = accountService.GetHeaders();
            RequestResponse response = await httpService.PostItemAsync<RequestResponse, int[]>(orderId, headerList, SetEndPoint("CancelPrint"), "");
            return response;
        }

        /// <summary>
        /// Builds the distinct printers named in listItem, in the order each is first seen. Two
        /// entries count as the same printer only when both the name and the ip match. For example,
        /// items on P1/x, P1/x and P2/y give two printers. Returns an empty list when listItem is
        /// null.
        /// </summary>
        public List<printer> GetItemUniquePrinter(List<ItemPrinter> listItem)
        {
            var listPrinter = new List<printer>();
            if (listItem != null)
            {
                var ls = listItem.Select(x => new printer() { name = x.printerName, ip = x.iPAddress }).ToList();
                if (ls != null)
                {
                    foreach (var Printer in ls)
                    {
                        // A linear search of the printers kept so far, so the work grows with the
                        // square of the item count.
                        if (!listPrinter.Any(x => x.ip == Printer.ip && x.name == Printer.name))
                        {
                            listPrinter.Add(Printer);
                        }
                    }
                }
            }

            return listPrinter;
        }

        /// <summary>
        /// Picks the order items assigned to one printer. Printer name and ip select the itemIds
        /// from listItemPrinter, then order items whose Id is among them are kept. For example, if
        /// items 4 and 7 map to P1/x, only order items 4 and 7 come back. Returns an empty list
        /// when either list is null or empty.
        /// </summary>
        public List<OrderItem> GetPrinterItem(printer Printer, List<ItemPrinter> listItemPrinter, List<OrderItem> listItem)
        {
            var list = new List<OrderItem>();
            if (listItem != null && listItem.Count > 0 && listItemPrinter != null && listItemPrinter.Count > 0)
            {
                var itemIds = listItemPrinter.Where(x => x.iPAddress == Printer.ip && x.printerName == Printer.name).Select(x => x.itemId).ToList();
                list = listItem.Where(x => itemIds.Any(y => y == x.Id)).ToList();
            }

            return list;
        }

        /// <summary>
        /// Chooses the action from the slip's runtime type. The checks run in order and the first
        /// match wins, so an object matching more than one type gets the earliest action. If no
        /// type matches, url stays null and is passed to SetEndPoint as is.
        /// </summary>
        public async Task<RequestResponse<List<PrinterContent>>> GetShiftEndSlip(ShiftEndSlip slipContent)
        {
            string url = null;
            if (slipContent is CashierShiftEndStoreCloseSlip)
            {
                url = "GetCashierShiftEndStoreCloseSlip";
            }
            else if (slipContent is CashierShiftEndSlip)
            {
                url = "GetCashierShiftEndSlip";
            }
            else if (slipContent is StaffBankShiftEndSlip)
            {
                url = "GetStaffBankShiftEndSlip";
            }
            headerList = accountService.GetHeaders();
            var response = await httpService.PostItemAsync<RequestResponse<List<PrinterContent>>, ShiftEndSlip>(slipContent, headerList, SetEndPoint(url), "");
            return response;
        }
    }
    
}
