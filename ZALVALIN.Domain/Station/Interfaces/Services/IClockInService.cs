/*
 * Contract for a station's time and cash tracking. It covers staff clock-in and clock-out, cashier
 * cash-in and cash-out against a cash drawer, staff bank in and out, and checks on store, pending
 * shift-end and day-shift state. It also supplies the shift-end figures, sales, expected money and
 * round-off totals, once for the current cashier and once, through separate methods, for other
 * cashiers. These match the lists ShiftEndSlip carries. GetPovidedByText is the only synchronous
 * member.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface IClockInService
    {
        Task<RequestResponse<List<CashDrawer>>> GetCashDrawers();
        Task<RequestResponse<List<CashDrawer>>> GetStaffCashDrawer();
        Task<RequestResponse<CashDrawer>> GetCashDrawer();
        Task<RequestResponse<decimal>> GetCashRecieved();
        Task<RequestResponse<decimal>> GetCashRecievable();
        Task<RequestResponse<bool>> IsPendingShiftEnd();
        Task<RequestResponse<StaffClockInLog>> GetClockInDetails();
        Task<RequestResponse<bool>> ClockIn();
        Task<RequestResponse<bool>> ClockOut();
        Task<RequestResponse<List<StaffCashInLog>>> GetCashierInDetails();
        Task<RequestResponse<StaffCashInLog>> GetStaffCashierInDetails();
        Task<RequestResponse<StaffCashInLog>> GetTillStartDetails();
        /// <summary>
        /// The drawer is named by both its id and its sync id, along with the starting cash amount.
        /// </summary>
        Task<RequestResponse<bool>> CashierIn(int cashDrawerId, string cashDrawerSyncId, decimal amount);
        /// <summary>
        /// Closing a cashier session takes the counted cash in hand, any shortage amount and its
        /// reason.
        /// </summary>
        Task<RequestResponse<bool>> CashierOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason);
        Task<RequestResponse<StaffBankLog>> GetStaffBankInDetails();
        Task<RequestResponse<bool>> StaffBankIn(int amountProvidedBy, decimal amount);
        Task<RequestResponse<bool>> StaffBankOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason);
        string GetPovidedByText(int providedBy);
        Task<RequestResponse<bool>> CheckIsStoreOpen();
        Task<RequestResponse<List<SalesStat>>> GetSales();
        Task<RequestResponse<List<SalesStat>>> GetExpectedMoney();
        Task<RequestResponse<List<SalesStat>>> GetOtherCashierSales();
        Task<RequestResponse<List<SalesStat>>> GetOtherCashierExpectedMoney();
        Task<RequestResponse<List<RoundOffStat>>> GetRoundOffStat();
        Task<RequestResponse<List<RoundOffStat>>> GetOtherCashierRoundOffStat();
        Task<RequestResponse<bool>> CheckIsDayShiftOver();
    }
}
