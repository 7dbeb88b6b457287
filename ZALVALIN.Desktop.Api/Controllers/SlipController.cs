/*
 * Exposes the slip and printing endpoints under api/Slip, with each action handing its input to
 * the injected slip service and wrapping the result. Read actions (default printer, item printers,
 * order lists, shift-end slips) report success when the service returns a non-null value and
 * failure otherwise. Write actions (print status, printable flags, cancel) report success once the
 * service call returns without throwing. Every action replies HTTP 200 with the inherited response
 * member after PrepareResopnse, so callers must read the success flag rather than the status code.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Desktop.Api.Controllers;

[Route("api/[controller]")]
[ApiController]
public class SlipController : BaseController {
    /// <summary>
    /// Slip service that does all the printer and order work, assigned only in the constructor.
    /// </summary>
    private readonly ISlipService slipService;
    /// <summary>
    /// Shared dependencies go to BaseController; only the slip service is kept here.
    /// </summary>
    public SlipController(
        IHelperService helperService,
        IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings,
        ISlipService slipService) : base(helperService, mapper, context, appSettings) {
        this.slipService = slipService;
    }

    [HttpGet("GetDefaultPrinter")]
    public async Task<IActionResult> GetDefaultPrinter() {
        // A null result means no default printer was found; it is reported as a failure, still
        // with HTTP 200.
        Printer data = await slipService.GetDefaultPrinter();
        if (data != null) {
            PrepareResopnse(data, true, "Default Printers fetched Successfully");
        }
        else {
            PrepareResopnse<Printer>(null, false, "Unable to fetch Default Printers");
        }
        return Ok(response);
    }

    [HttpGet("GetItemsPrinter")]
    public async Task<IActionResult> GetItemsPrinter(string itemIds) {
        // Stays empty when itemIds is null or empty, so the service then gets an empty list, not
        // null.
        var listItemIds = new List<string>() { };
        string[] arrItemIds;

        if (!string.IsNullOrEmpty(itemIds)) {
            // With a comma the string is split as is, e.g. "4,7,9" gives "4", "7" and "9"; no
            // trimming is done, so "4, 7" gives "4" and " 7", and "4,,7" keeps an empty entry.
            if (!(itemIds.IndexOf(",") == -1)) {
                arrItemIds = itemIds.Split(",");
            }
            else {
                // Without a comma the whole string is one id, e.g. "12" gives a one-element array.
                arrItemIds = new string[1];
                arrItemIds[0] = itemIds;
            }
            if (itemIds != null) {
                foreach (var ID in arrItemIds) {
                    listItemIds.Add(ID);
                }
            }
        }

        // Ids stay strings here; any parsing is left to the service.
        List<ItemPrinter> data = await slipService.GetItemsPrinter(listItemIds);
        if (data!= null) {
            PrepareResopnse(data, true, "Item Printers fetched Successfully");
        }
        else {
            PrepareResopnse<List<ItemPrinter>>(null, false, "Unable to fetch Item Printers");
        }
        return Ok(response);
    }

			[HttpGet("GetOrderNotPrintCount")]
    public async Task<IActionResult> GetOrderNotPrintCount(string staffAccessId = null) {
        int data = 0;
        // A missing, empty or whitespace-only staffAccessId picks the parameterless overload
        // instead of the per-staff one.
        if(!string.IsNullOrWhiteSpace(staffAccessId)) {
            data = await slipService.GetOrderNotPrintCount(staffAccessId);
        } else {
            data = await slipService.GetOrderNotPrintCount();
        }
        // The count is always reported as success, including zero.
        PrepareResopnse(data, true, "Orders not printed yet count fetched successfully");
        return Ok(response);
    }

			[HttpGet("GetMyOrders")]
    public async Task<IActionResult> GetMyOrders(string staffAccessId) {
        // staffAccessId is passed unchecked, so it may be null when the query omits it.
        List<OrderDetails> data = await slipService.GetMyOrders(staffAccessId);
        if(data != null) {
            PrepareResopnse(data, true, "Orders by Staff fetched successfully");
        } else {
            PrepareResopnse<List<OrderDetails>>(null, false, "Unable to fetch Orders by Staff");
        }
        return Ok(response);
    }

    [HttpGet("GetAllOrders")]
    public async Task<IActionResult> GetAllOrders() {
        List<OrderDetails> data = await slipService.GetAllOrders();
        if(data != null) {
            PrepareResopnse(data, true, "All Orders fetched successfully");
        } else {
            PrepareResopnse<List<OrderDetails>>(null, false, "Unable to fetch All Orders");
        }
        return Ok(response);
    }

			/// <summary>
			/// The order id is read from the JSON body as a bare number, e.g. a body of 42.
			/// </summary>
			[HttpPost("UpdatePrintStatus")]
    public async Task<IActionResult> UpdatePrintStatus([FromBody] int orderId) {
        await slipService.UpdatePrintStatus(orderId);
        PrepareResopnse(true, true, "Orders Print Status updated successfully");
        return Ok(response);
    }

			[HttpPost("UpdatePrintable")]
			public async Task<IActionResult> UpdatePrintable([FromBody]int orderId) {
        await slipService.UpdatePrintable(orderId);
        PrepareResopnse(true, true, "Order is Printable");
        return Ok(response);
    }

    [HttpPost("UpdateItemsPrintable")]
    public async Task<IActionResult> UpdateItemsPrintable([FromBody]OrderPrintableItem listPrintableItem) {
        // The order id and item list are forwarded unchanged from the body object.
        await slipService.UpdateItemsPrintable(listPrintableItem.orderId, listPrintableItem.listItem);
        PrepareResopnse(true, true, "Order items are Printable");
        return Ok(response);
    }

    [HttpPost("UpdateItemsPrinted")]
    public async Task<IActionResult> UpdateItemsPrinted([FromBody]OrderPrintableItem listPrintableItem) {
        // Same body shape as UpdateItemsPrintable, but marks the items as printed.
        await slipService.UpdateItemsPrinted(listPrintableItem.orderId, listPrintableItem.listItem);
        PrepareResopnse(true, true, "Order items are Printed");
        return Ok(response);
    }

    			[HttpPost("UpdateNotPrintable")]
			public async Task<IActionResult> UpdateNotPrintable([FromBody]int orderId) {
        await slipService.UpdateNotPrintable(orderId);
        PrepareResopnse(true, true, "Order is not Printable");
        return Ok(response);
    }

			[HttpPost("CancelPrint")]
			public async Task<IActionResult> CancelPrint([FromBody]int[] orderId) {
        await slipService.CancelPrint(orderId);
        PrepareResopnse(true, true, "Order Print cancelled successfully");
        return Ok(response);
    }

    [HttpPost("GetStaffBankShiftEndSlip")]
    public async Task<IActionResult> GetStaffBankShiftEndSlip(StaffBankShiftEndSlip slipContent) {
        var data = await slipService.GetStaffShiftEndSlip(slipContent);
        if (data != null) {
            PrepareResopnse(data, true, "Staff Bank Shift End Slip fetched successfully");
        }
        else {
            // The failure branch is typed as a list of PrinterContent, the shape the slip is
            // expected to take.
            PrepareResopnse<List<PrinterContent>>(null, false, "Unable to fetch Staff Bank  Shift End Slip");
        }
        return Ok(response);
    }

    [HttpPost("GetCashierShiftEndSlip")]
    public async Task<IActionResult> GetCashierShiftEndSlip(CashierShiftEndSlip slipContent) {
        var data = await slipService.GetCashierShiftEndSlip(slipContent);
        if (data != null) {
            PrepareResopnse(data, true, "Cashier Shift End Slip fetched successfully");
        }
        else {
            PrepareResopnse<List<PrinterContent>>(null, false, "Unable to fetch Cashier Shift End Slip");
        }
        return Ok(response);
    }

    [HttpPost("GetCashierShiftEndStoreCloseSlip")]
    public async Task<IActionResult> GetCashierShiftEndStoreCloseSlip(CashierShiftEndStoreCloseSlip slipContent) {
        var data = await slipService.GetCashierShiftEndStoreCloseSlip(slipContent);
        if (data != null) {
            PrepareResopnse(data, true, "Cashier Shift End Store Close Slip fetched successfully");
        }
        else {
            PrepareResopnse<List<PrinterContent>>(null, false, "Unable to fetch Cashier Shift End Store Close Slip");
        }
        return Ok(response);
    }
}
