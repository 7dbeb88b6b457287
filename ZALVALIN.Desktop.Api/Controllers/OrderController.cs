/*
 * Exposes HTTP endpoints under api/Order for reading, locking, saving, updating and settling
 * orders, and for producing kitchen and customer slips, across dine-in, take-away, drive-thru and
 * delivery orders. Each action first passes an enumOrderType to the injected resolver delegate to
 * get an IOrderService and stores it in the orderService field. It then awaits one or two service
 * calls. The result is wrapped by PrepareResopnse from the base controller with a success flag and
 * a message. Every action that completes returns Ok, so callers must read the success flag in the
 * body rather than the HTTP status. Private helpers hold the shared wrapping logic for each group
 * of per-kind endpoints.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Desktop.Api.Controllers;

/// <summary>
/// The controller token resolves to "Order", so routes take the form api/Order/&lt;template&gt;,
/// for example GET api/Order/GetOrder?id=7&amp;orderType=&lt;value&gt;.
/// </summary>
[Route("api/[controller]")]
[ApiController]
public class OrderController : BaseController
{
    /// <summary>
    /// Delegate supplied through the constructor that maps an order type to the IOrderService for
    /// that kind of order; every action invokes it before touching the service.
    /// </summary>
    private readonly Func<enumOrderType, IOrderService> orderServiceResolver;
    /// <summary>
    /// Holds whichever service the current action resolved; each action reassigns it before its
    /// first service call, so no action relies on a value left by an earlier call.
    /// </summary>
    private IOrderService? orderService;
    /// <summary>
    /// Hands the shared dependencies to BaseController and keeps only the resolver for this class.
    /// </summary>
    public OrderController(
        IHelperService helperService,
        IMapper mapper,
        IHttpContextAccessor context,
        IOptions<AppSettings> appSettings,
        Func<enumOrderType, IOrderService> orderServiceResolver) : base(helperService, mapper, context, appSettings)
    {
        this.orderServiceResolver = orderServiceResolver;
    }

    [HttpGet("GetOrder")]
    public async Task<IActionResult> GetOrder(int id,enumOrderType orderType)
    {
        // Here the order type comes from the query string, not from a request body.
        orderService = orderServiceResolver.Invoke(orderType);
        var data = await orderService.GetOrder(id);
        // A null result is the only failure case; it still returns 200, with success false and
        // null data.
        if (data != null)
        {
            PrepareResopnse(data, true, "Order Details fetched Successfully");
        }
        else
        {
            PrepareResopnse(data, false, "Unable to fetch Order Details");
        }
        // PrepareResopnse's return value is discarded here, and the action returns the inherited
        // response member instead; the private helpers further down return PrepareResopnse's
        // result directly.
        return Ok(response);
    }

    [HttpPost("Lock")]
    public async Task<IActionResult> Lock(OrderLockDto model)
    {
        orderService = orderServiceResolver.Invoke(model.OrderType);
        var data = await orderService.LockOrder(model);
        // A conflict is reported only when the returned lock record is locked and held by a
        // different station or staff member than the requester. Example: a returned
        // LockedOnStationId of 3 against a requested 5 gives success false, with the holder, lock
        // type and time in the message. A matching station and staff, an unlocked record or a null
        // result all fall to the else branch.
        if (data != null && data.IsLocked && (data.LockedOnStationId != model.LockedOnStationId || data.LockedByStaffId != model.LockedByStaffId))
        {
            PrepareResopnse(data, false, $"Order is locked on {data.LockedOn} for {data.LockType} by {data.LockedByStaff} at station {data.LockedOnStation}");
        }
        else
        {
            // This branch sets success true, so a requester that already holds the lock, or that
            // receives no lock record, gets a success flag.
            PrepareResopnse(data, true, "Unable to fetch Order Lock Details");
        }
        return Ok(response);
    }

    [HttpPost("UnLock")]
    public async Task<IActionResult> UnLock(OrderLockDto model)
    {
        orderService = orderServiceResolver.Invoke(model.OrderType);
        // UnLockOrder returns a bool, and the data payload is an empty string in both outcomes, so
        // only the flag and the message differ.
        var data = await orderService.UnLockOrder(model);
        if (data)
        {
            PrepareResopnse(string.Empty, true, "Order Unlocked Successfully");
        }
        else
        {
            PrepareResopnse(string.Empty, false, "Unable to Unlocked order");
        }
        return Ok(response);
    }

    [HttpPost("UnLockAll")]
    public async Task<IActionResult> UnLockAll(OrderLockDto model)
    {
        orderService = orderServiceResolver.Invoke(model.OrderType);
        // Response handling matches UnLock; only the service method differs, and it takes the same
        // OrderLockDto.
        var data = await orderService.UnLockAllOrder(model);
        if (data)
        {
            PrepareResopnse(string.Empty, true, "Order Unlocked Successfully");
        }
        else
        {
            PrepareResopnse(string.Empty, false, "Unable to Unlocked order");
        }
        return Ok(response);
    }

    #region Save Order
    [HttpPost("SaveDineInOrder")]
    public async Task<IActionResult> SaveDineInOrder(DineInOrder order)
    {
        // Each save endpoint binds a different concrete order class but resolves the service from
        // that object's own OrderType, so the endpoint name alone does not pick the service.
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.SaveOrder(order);
        // Ok wraps the helper's RequestResponse; the HTTP status is 200 whether or not the save
        // produced an order.
        return Ok(SaveOrderResponse(data));
    }

    [HttpPost("SaveTakeAwayOrder")]
    public async Task<IActionResult> SaveTakeAwayOrder(TakeAwayOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.SaveOrder(order);
        return Ok(SaveOrderResponse(data));
    }

    [HttpPost("SaveDriveThruOrder")]
    public async Task<IActionResult> SaveDriveThruOrder(DriveThruOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.SaveOrder(order);
        return Ok(SaveOrderResponse(data));
    }

    [HttpPost("SaveDeliveryOrder")]
    public async Task<IActionResult> SaveDeliveryOrder(DeliveryOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.SaveOrder(order);
        return Ok(SaveOrderResponse(data));
    }

    /// <summary>
    /// Shared by the four save actions: a non-null saved Order gives success true with the order as
    /// data, and null gives success false.
    /// </summary>
    private RequestResponse SaveOrderResponse(ZALVALIN.Domain.Common.Entities.Desktop.Order data)
    {
        if (data != null)
        {
            return PrepareResopnse(data, true, "Order Placed Successfully");
        }
        else
        {
            // The explicit type argument is required because a bare null literal gives the
            // compiler nothing to infer the generic parameter from.
            return PrepareResopnse<ZALVALIN.Domain.Common.Entities.Desktop.Order>(null, false, "Unable to Place Order");
        }
    }
    #endregion

    #region Update Order
    [HttpPost("UpdateDineInOrder")]
    public async Task<IActionResult> UpdateDineInOrder(UpdateDineInOrder order)
    {
        // The update wrappers nest the order, so the type is read from order.order; the item list
        // and both approving staff ids are passed to the service alongside it.
        orderService = orderServiceResolver.Invoke(order.order.OrderType);
        var data = await orderService.UpdateOrder(order.order, order.listOrderItem,order.approvedByStaffAccessId,order.approvedByStaffAccessSyncId);
        return Ok(UpdateOrderResponse(data));
    }

    [HttpPost("UpdateTakeAwayOrder")]
    public async Task<IActionResult> UpdateTakeAwayOrder(UpdateTakeAwayOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.order.OrderType);
        var data = await orderService.UpdateOrder(order.order, order.listOrderItem, order.approvedByStaffAccessId, order.approvedByStaffAccessSyncId);
        return Ok(UpdateOrderResponse(data));
    }

    [HttpPost("UpdateDriveThruOrder")]
    public async Task<IActionResult> UpdateDriveThruOrder(UpdateDriveThruOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.order.OrderType);
        var data = await orderService.UpdateOrder(order.order, order.listOrderItem, order.approvedByStaffAccessId, order.approvedByStaffAccessSyncId);
        return Ok(UpdateOrderResponse(data));
    }

    [HttpPost("UpdateDeliveryOrder")]
    public async Task<IActionResult> UpdateDeliveryOrder(UpdateDeliveryOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.order.OrderType);
        var data = await orderService.UpdateOrder(order.order, order.listOrderItem, order.approvedByStaffAccessId, order.approvedByStaffAccessSyncId);
        return Ok(UpdateOrderResponse(data));
    }

    /// <summary>
    /// Follows the same pattern as SaveOrderResponse, with update messages.
    /// </summary>
    private RequestResponse UpdateOrderResponse(ZALVALIN.Domain.Common.Entities.Desktop.Order data)
    {
        if (data != null)
        {
            return PrepareResopnse(data, true, "Order Updated Successfully");
        }
        else
        {
            return PrepareResopnse<ZALVALIN.Domain.Common.Entities.Desktop.Order>(null, false, "Unable to Update Order");
        }
    }
    #endregion

    #region Settle Order
    [HttpPost("SettleDineInOrder")]
    public async Task<IActionResult> SettleDineInOrder(DineInOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        // SettleOrder's outcome is not inspected; if the call completes without throwing, the
        // response always reports success.
        await orderService.SettleOrder(order);
        return Ok(SettleOrderResponse());
    }

    [HttpPost("SettleTakeAwayOrder")]
    public async Task<IActionResult> SettleTakeAwayOrder(TakeAwayOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        await orderService.SettleOrder(order);
        return Ok(SettleOrderResponse());
    }

    [HttpPost("SettleDriveThruOrder")]
    public async Task<IActionResult> SettleDriveThruOrder(DriveThruOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        await orderService.SettleOrder(order);
        return Ok(SettleOrderResponse());
    }

    [HttpPost("SettleDeliveryOrder")]
    public async Task<IActionResult> SettleDeliveryOrder(DeliveryOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        await orderService.SettleOrder(order);
        return Ok(SettleOrderResponse());
    }
    /// <summary>
    /// Fixed success response with true as its data, shared by the four settle actions.
    /// </summary>
    private RequestResponse SettleOrderResponse()
    {
        return PrepareResopnse(true, true, "Order Setteled Successfully");
    }
    #endregion

    #region Kitchen Slip
    [HttpPost("GetDineInKitchenSlip")]
    public async Task<IActionResult> GetDineInKitchenSlip(DineInKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        // New-order slips pass SlipType through to the service; the on-update variants below do
        // not.
        var data = await orderService.GetKitchenSlip(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter, slip.SlipType);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetTakeAwayKitchenSlip")]
    public async Task<IActionResult> GetTakeAwayKitchenSlip(TakeAwayKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlip(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter, slip.SlipType);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetDriveThruKitchenSlip")]
    public async Task<IActionResult> GetDriveThruKitchenSlip(DriveThruKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlip(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter, slip.SlipType);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetDeliveryKitchenSlip")]
    public async Task<IActionResult> GetDeliveryKitchenSlip(DeliveryKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlip(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter, slip.SlipType);
        return Ok(GetKitchenSlipResponse(data));
    }

    /// <summary>
    /// Used for new-order slips and also by the void-order slip endpoints at the end, so those
    /// replies share these messages.
    /// </summary>
    private RequestResponse GetKitchenSlipResponse(List<PrinterContent>? data)
    {
        if (data != null)
        {
            return PrepareResopnse(data, true, "New Order Kitchen Slip fetched successfully");
        }
        else
        {
            return PrepareResopnse<List<PrinterContent>>(null, false, "Unable to fetch New Order Kitchen Slip");
        }
    }

    /// <summary>
    /// Routing uses the attribute template, so this action is reached at
    /// GetKitchenSlipOnDineInOrderUpdate even though the method name orders the words differently.
    /// </summary>
    [HttpPost("GetKitchenSlipOnDineInOrderUpdate")]
    public async Task<IActionResult> GetSlipKitchenOnDineInOrderUpdate(DineInKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        // Passes both order and dbOrder with the printer data, but no SlipType.
        var data = await orderService.GetKitchenSlipOnOrderUpdate(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter);
        return Ok(GetKitchenSlipOrderUpdateResponse(data));
    }

    [HttpPost("GetKitchenSlipOnTakeAwayOrderUpdate")]
    public async Task<IActionResult> GetKitchenSlipOnTakeAwayOrderUpdate(TakeAwayKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlipOnOrderUpdate(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter);
        return Ok(GetKitchenSlipOrderUpdateResponse(data));
    }

    [HttpPost("GetKitchenSlipOnDriveThruOrderUpdate")]
    public async Task<IActionResult> GetKitchenSlipOnDriveThruOrderUpdate(DriveThruKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlipOnOrderUpdate(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter);
        return Ok(GetKitchenSlipOrderUpdateResponse(data));
    }

    [HttpPost("GetKitchenSlipOnDeliveryOrderUpdate")]
    public async Task<IActionResult> GetKitchenSlipOnDeliveryOrderUpdate(DeliveryKitchenSlip slip)
    {
        orderService = orderServiceResolver.Invoke(slip.order.OrderType);
        var data = await orderService.GetKitchenSlipOnOrderUpdate(slip.order, slip.dbOrder, slip.Printer, slip.listItemPrinter);
        return Ok(GetKitchenSlipOrderUpdateResponse(data));
    }

    /// <summary>
    /// Mirrors GetKitchenSlipResponse, but its messages name an existing order, so the two slip
    /// flows can be told apart by message.
    /// </summary>
    private RequestResponse GetKitchenSlipOrderUpdateResponse(List<PrinterContent>? data)
    {
        if (data != null)
        {
            return PrepareResopnse(data, true, "Existing Order Kitchen Slip fetched successfully");
        }
        else
        {
            return PrepareResopnse<List<PrinterContent>>(null, false, "Unable to fetch Existing Order Kitchen Slip");
        }
    }
    #endregion

    [HttpGet("GetCustomerSlip")]
    public async Task<IActionResult> GetCustomerSlip(int id,enumOrderType orderType)
    {
        orderService = orderServiceResolver.Invoke(orderType);
        // The order is loaded first and passed to GetCustomerSlip as returned; the null check that
        // follows applies only to the slip result.
        var order = await orderService.GetOrder(id);
        var data=await orderService.GetCustomerSlip(order);
        if (data != null)
        {
            PrepareResopnse(data, true, "Customer Slip fetched Successfully");
        }
        else
        {
            PrepareResopnse(data, false, "Unable to fetch Customer Slip");
        }
        // As in GetOrder, the inherited response member is returned after PrepareResopnse has been
        // called.
        return Ok(response);
    }

    [HttpPost("GetDineInVoidOrderKitchenSlip")]
    public async Task<IActionResult> GetDineInVoidOrderKitchenSlip(DineInOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        // Void slips reuse GetKitchenSlipResponse, so a successful reply carries the new-order
        // slip message.
        var data = await orderService.GetVoidOrderKitchenSlip(order);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetTakeAwayVoidOrderKitchenSlip")]
    public async Task<IActionResult> GetTakeAwayVoidOrderKitchenSlip(TakeAwayOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.GetVoidOrderKitchenSlip(order);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetDriveThruVoidOrderKitchenSlip")]
    public async Task<IActionResult> GetDriveThruVoidOrderKitchenSlip(DriveThruOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.GetVoidOrderKitchenSlip(order);
        return Ok(GetKitchenSlipResponse(data));
    }

    [HttpPost("GetDeliveryVoidOrderKitchenSlip")]
    public async Task<IActionResult> GetDeliveryVoidOrderKitchenSlip(DeliveryOrder order)
    {
        orderService = orderServiceResolver.Invoke(order.OrderType);
        var data = await orderService.GetVoidOrderKitchenSlip(order);
        return Ok(GetKitchenSlipResponse(data));
    }
}
