/*
 * Exposes the station's cash-handling workflow for the logged-in staff member: clock in and out,
 * cashier (till) start and end, staff bank in and out, and the sales, expected-money and round-off
 * statistics read at shift end. Most actions take StaffAccessId and StaffAccessSyncId from the
 * base controller's station identity, call the clock-in service, wrap the result with
 * PrepareResopnse and return the shared response with Ok. Three result patterns recur. Lookups
 * fail only on null. Action calls use the returned flag as both data and status. Decimal and
 * statistics reads always report success.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClockInController : BaseController
    {
        private readonly IUnitOfWorkDesktop unitOfWok;
        private readonly IClockInService clockInService;
        #region Public Methods

        public ClockInController(IHelperService helperService, IMapper mapper
            , IHttpContextAccessor context, IOptions<AppSettings> appSettings
            , IUnitOfWorkDesktop unitOfWok
            , IClockInService clockInService)
            : base(helperService, mapper, context, appSettings)
        {
            this.unitOfWok = unitOfWok;
            this.clockInService = clockInService;
        }

        [HttpGet("GetCashDrawers")]
        public async Task<IActionResult> GetCashDrawers()
        {
            // Lists cash drawers with no staff keys; null is the only failure and an empty list
            // still counts as success.
            List<CashDrawer> data = await clockInService.GetCashDrawers();

            if (data != null)
            {
                PrepareResopnse<List<CashDrawer>>(data, true, "Cash Drawers Details fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<CashDrawer>>(data, false, "Unable to fetch Cash Drawers Details");
            }
            return Ok(response);
        }

        [HttpGet("GetStaffCashDrawer")]
        public async Task<IActionResult> GetStaffCashDrawer()
        {
            // StaffAccessId is nullable and read with .Value, so a station identity without a
            // staff access id throws InvalidOperationException before the service is called. The
            // same precondition holds for every action below that reads it.
            List<CashDrawer> data = await clockInService.GetStaffCashDrawer(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            if (data != null)
            {
                PrepareResopnse<List<CashDrawer>>(data, true, "Multiple Cash Drawers Details by Staff Access Id fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<CashDrawer>>(data, false, "Unable to fetch Multiple Cash Drawers Details by Staff Access Id");
            }
            return Ok(response);
        }

        #region Clock In

        [HttpGet("GetCashDrawer")]
        public async Task<IActionResult> GetCashDrawer()
        {
            // Single-drawer variant of the call above with the same staff keys; a null drawer is
            // reported with status false and null data.
            CashDrawer data = await clockInService.GetCashDrawer(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            if (data != null)
            {
                PrepareResopnse<CashDrawer>(data, true, "Single Cash Drawers Details by Staff Access Id fetched Successfully");
            }
            else
            {
                PrepareResopnse<CashDrawer>(data, false, "Unable to fetch Single Cash Drawers Details by Staff Access Id");
            }
            return Ok(response);
        }

        [HttpGet("GetCashRecieved")]
        public async Task<IActionResult> GetCashRecieved()
        {
            // A decimal cannot be null, so status is always true here; an amount of zero comes
            // back as an ordinary success.
            decimal data = await clockInService.GetCashRecieved(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            PrepareResopnse<decimal>(data, true, "Total Cash Recieved by Staff Access Id fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetCashRecievable")]
        public async Task<IActionResult> GetCashRecievable()
        {
            // Same always-success pattern as GetCashRecieved; the service's figure is passed
            // through unchanged.
            decimal data = await clockInService.GetCashRecievable(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<decimal>(data, true, "Total Cash Recievable by Staff Access Id fetched Successfully");
            return Ok(response);
        }

        [HttpGet("IsPendingShiftEnd")]
        public async Task<IActionResult> IsPendingShiftEnd()
        {
            // The boolean is the data, not the status: false means no pending shift end, and the
            // call still reports success.
            bool data = await clockInService.IsPendingShiftEnd(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<bool>(data, true, "Pending Shift End fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetClockInDetails")]
        public async Task<IActionResult> GetClockInDetails()
        {
            // A null log is reported with status false and the message that no clock-in details
            // were found.
            StaffClockInLog data = await clockInService.GetClockInDetails(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            if (data != null)
            {
                PrepareResopnse<StaffClockInLog>(data, true, "Clock In Details fetched Successfully");
            }
            else
            {
                PrepareResopnse<StaffClockInLog>(data, false, "No Clock In Details found");
            }
            return Ok(response);
        }

        [HttpPost("ClockIn")]
        public async Task<IActionResult> ClockIn()
        {
            // The service's flag becomes both data and status, so a false result is sent as data
            // false, status false with the failure message.
            bool data = await clockInService.ClockIn(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            PrepareResopnse<bool>(data, data, data ? "Staff Clock In Successfully" : "Unable to Clock In Staff");
            return Ok(response);
        }

        #endregion Clock In

        #region Clock Out

        [HttpPost("ClockOut")]
        public async Task<IActionResult> ClockOut()
        {
            // Mirrors ClockIn: same staff keys, and the returned flag becomes both data and
            // status.
            bool data = await clockInService.ClockOut(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            PrepareResopnse<bool>(data, data, data ? "Staff Clock Out Successfully" : "Unable to Clock Out Staff");
            return Ok(response);
        }

        #endregion Clock Out

        #region Till Start

        [HttpGet("GetCashierInDetails")]
        public async Task<IActionResult> GetStaffCashierInDetails()
        {
            // Route GetCashierInDetails maps to this method. It calls the parameterless service
            // overload, so no staff keys are passed; null is the only failure.
            List<StaffCashInLog> data = await clockInService.GetCashierInDetails();

            if (data != null)
            {
                PrepareResopnse<List<StaffCashInLog>>(data, true, "Cashier In Details by Staff AccessId fetched Successfully");
            }
            else
            {
                PrepareResopnse<List<StaffCashInLog>>(data, false, "Unable to fecth Cashier In Details by Staff AccessId");
            }
            return Ok(response);
        }

        [HttpGet("GetStaffCashierInDetails")]
        public async Task<IActionResult> GetCashierInDetails()
        {
            // Route GetStaffCashierInDetails maps here and calls the overload taking the current
            // staff's keys, returning one log or null.
            StaffCashInLog data = await clockInService.GetCashierInDetails(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            if (data != null)
            {
                PrepareResopnse<StaffCashInLog>(data, true, "Cashier In Details by Staff AccessId fetched Successfully");
            }
            else
            {
                PrepareResopnse<StaffCashInLog>(data, false, "Unable to fetch Cashier In Details by Staff AccessId");
            }
            return Ok(response);
        }

        [HttpGet("GetTillStartDetails")]
        public async Task<IActionResult> GetTillStartDetails()
        {
            // No staff keys are read, so this action does not need a staff access id on the
            // station identity.
            StaffCashInLog data = await clockInService.GetTillStartDetails();

            if (data != null)
            {
                PrepareResopnse<StaffCashInLog>(data, true, "Till Start Details fetched Successfully");
            }
            else
            {
                PrepareResopnse<StaffCashInLog>(data, false, "Unable to fecth Till Start Details");
            }
            return Ok(response);
        }

        [HttpGet("CashierIn")]
        public async Task<IActionResult> CashierIn(int cashDrawerId, string cashDrawerSyncId, decimal amount)
        {
            // cashDrawerId, cashDrawerSyncId and amount are simple parameters on a GET action, so
            // they bind from the query string. They go to the service with the staff keys,
            // unchecked here, and the returned flag becomes both data and status.
            bool data = await clockInService.CashierIn(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId, cashDrawerId, cashDrawerSyncId, amount);
            PrepareResopnse<bool>(data, data, data ? "Cashier In Successfully" : "Unable to Cashier In");
            return Ok(response);
        }

        #endregion Till Start

        #region Till End

        [HttpGet("CashierOut")]
        public async Task<IActionResult> CashierOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            // The counted cash, short amount and short reason come from the query string and are
            // passed on as given; this action does not relate them to each other.
            bool data = await clockInService.CashierOut(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId, cashInHand, cashShortAmount, cashShortReason);
            PrepareResopnse<bool>(data, data, data ? "Cashier Out Successfully" : "Unable to Cashier Out");
            return Ok(response);
        }

        #endregion Till End

        #region Staff Bank Drop

        [HttpPost("GetStaffBankInDetails")]
        public async Task<IActionResult> GetStaffBankInDetails()
        {
            // Registered as POST although it only reads; a null bank log is reported with status
            // false.
            StaffBankLog data = await clockInService.GetStaffBankInDetails(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);

            if (data != null)
            {
                PrepareResopnse<StaffBankLog>(data, true, "Staff Bank details fetched Successfully");
            }
            else
            {
                PrepareResopnse<StaffBankLog>(data, false, "No Staff Bank Details found");
            }
            return Ok(response);
        }

        [HttpGet("StaffBankIn")]
        public async Task<IActionResult> StaffBankIn(int amountProvidedBy, decimal amount)
        {
            // amountProvidedBy (an int) and amount are passed through with the staff keys; the
            // service's flag decides both data and status.
            bool data = await clockInService.StaffBankIn(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId, amountProvidedBy, amount);
            PrepareResopnse<bool>(data, data, data ? "Staff Bank In Successfully" : "Unable to Staff Bank In");
            return Ok(response);
        }

        [HttpGet("StaffBankOut")]
        public async Task<IActionResult> StaffBankOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            // Same parameter set as CashierOut, sent to the staff bank-out call; the returned flag
            // becomes both data and status.
            bool data = await clockInService.StaffBankOut(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId, cashInHand, cashShortAmount, cashShortReason);
            PrepareResopnse<bool>(data, data, data ? "Staff Bank Out In Successfully" : "Unable to Staff Bank Out");
            return Ok(response);
        }

        #endregion Staff Bank Drop

        #region Shift End

        [HttpGet("CheckIsStoreOpen")]
        public async Task<IActionResult> CheckIsStoreOpen()
        {
            // Unlike the other boolean reads, status follows the result here, so status false
            // means the store is not open; the data carries the same value.
            bool data = await clockInService.CheckIsStoreOpen();

            if (data)
            {
                PrepareResopnse<bool>(data, true, "Store is already opened");
            }
            else
            {
                PrepareResopnse<bool>(data, false, "Store is not Opened");
            }
            return Ok(response);
        }

        [HttpGet("GetSales")]
        public async Task<IActionResult> GetSales()
        {
            // Statistics actions set status true whatever the service returns, so an empty or null
            // list is not reported as a failure.
            List<SalesStat> data = await clockInService.GetSales(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<SalesStat>>(data, true, "Sales Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetExpectedMoney")]
        public async Task<IActionResult> GetExpectedMoney()
        {
            // Same always-success wrapping as GetSales, for the expected-money figures of the
            // current staff's keys.
            List<SalesStat> data = await clockInService.GetExpectedMoney(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<SalesStat>>(data, true, "Expected Money Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetOtherCashierSales")]
        public async Task<IActionResult> GetAllCashierSales()
        {
            // Route GetOtherCashierSales maps to this method. It passes the current staff's keys
            // to the service's other-cashier sales call.
            List<SalesStat> data = await clockInService.GetOtherCashierSales(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<SalesStat>>(data, true, "Sales Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetOtherCashierExpectedMoney")]
        public async Task<IActionResult> GetOtherCashierExpectedMoney()
        {
            // Other-cashier counterpart of GetExpectedMoney, also called with the current staff's
            // keys and always reported as success.
            List<SalesStat> data = await clockInService.GetOtherCashierExpectedMoney(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<SalesStat>>(data, true, "Other Cashier Expected Money Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetRoundOffStat")]
        public async Task<IActionResult> GetRoundOffStat()
        {
            // Round-off statistics use the same pattern: data passed through, status always true.
            List<RoundOffStat> data = await clockInService.GetRoundOffStat(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<RoundOffStat>>(data, true, "Round Off Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("GetOtherCashierRoundOffStat")]
        public async Task<IActionResult> GetOtherCashierRoundOffStat()
        {
            // Other-cashier counterpart of GetRoundOffStat with the same current-staff keys and
            // always-true status.
            List<RoundOffStat> data = await clockInService.GetOtherCashierRoundOffStat(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<List<RoundOffStat>>(data, true, "Other Cashier Round Off Stat Fetched Successfully");
            return Ok(response);
        }

        [HttpGet("CheckIsDayShiftOver")]
        public async Task<IActionResult> CheckIsDayShiftOver()
        {
            // As with IsPendingShiftEnd, the boolean travels in data and status is always true.
            bool data = await clockInService.CheckIsDayShiftOver(stationIdentity.StaffAccessId.Value, stationIdentity.StaffAccessSyncId);
            PrepareResopnse<bool>(data, true, "Day Shift over data Fetched Successfully");
            return Ok(response);
        }

        #endregion Shift End

        #endregion Public Methods
    }
}
