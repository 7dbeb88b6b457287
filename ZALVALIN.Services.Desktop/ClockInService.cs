/*
 * Tracks staff time and cash-handling records for a store and computes the money figures shown
 * when a shift ends. Clock-in, cashier-in and staff-bank records open with a null OutTime and
 * close when OutTime is stamped. The first cashier-in made while no cashier-in record is open also
 * opens a store shift row, and that same cashier's cashier-out closes it. Every sales, round-off
 * and cash-returned figure is anchored to GetStoreOpenTime, so it counts only orders settled since
 * the current store shift began. All reads and writes go through one shared unit of work, and each
 * public write method ends with its Complete call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;

namespace ZALVALIN.Services.Desktop
{
    /// <summary>
    /// The class keeps no state apart from the unit of work, so every call queries the repositories
    /// again. The many figure methods differ only in two things. The first is which orders or
    /// payments they match: this staff key or other cashiers, and which payment mode. The second is
    /// which field they add up: payment Amount or ActualSale, order Total, or order TotalRecieved
    /// minus BalanceReturn.
    /// </summary>
    public class ClockInService : IClockInService
    {
        /// <summary>
        /// Every repository and the Complete call come from this single unit of work. OpenStore and
        /// CloseStore add or update rows without calling Complete, so they depend on the public
        /// method that calls them to call Complete afterwards.
        /// </summary>
        private readonly IUnitOfWorkDesktop unitOfWork;                

        public ClockInService(IUnitOfWorkDesktop unitOfWork)
        {
            this.unitOfWork = unitOfWork;            
        }

        public async Task<List<CashDrawer>> GetCashDrawers()
        {            
            // Returns each drawer whose linked staff access has IsCashier equal to true. Because
            // the test compares with true, drawers whose staff flag is false or null are left out.
            ISpecification<CashDrawer> spec = new BaseSpecifcation<CashDrawer>(x => x.StaffAccess.IsCashier == true);
            return await this.unitOfWork.cashDrawerRepository.Find(spec);
        }

        public async Task<List<CashDrawer>> GetStaffCashDrawer(int staffAccessId, string staffAccessSyncId)
        {
            // Both halves of the staff key must match: the numeric AccessId and the AccessSyncId
            // string. A staff member with no drawer gets an empty list.
            ISpecification<CashDrawer> spec = new BaseSpecifcation<CashDrawer>(x => x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId);
            return await this.unitOfWork.cashDrawerRepository.Find(spec);
        }

        public async Task<CashDrawer> GetCashDrawer(int staffAccessId, string staffAccessSyncId)
        {
            ISpecification<CashDrawer> spec = new BaseSpecifcation<CashDrawer>(x => x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId);
            // Uses the same filter as GetStaffCashDrawer but yields only the first matching
            // drawer, or null when the staff key has no drawer.
            return await this.unitOfWork.cashDrawerRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// This method calculates Cash Recievable amount
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        /// 3. calculate sum
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<decimal> GetCashRecievable(int staffAccessId, string staffAccessSyncId)
        {
            // When no store shift is open there is no lower time bound. In that case the payment
            // query is skipped and the method returns zero.
            DateTime? openTime = await GetStoreOpenTime();
            if (openTime.HasValue)
            {
                // The specification receives the shift's date and open time combined into one
                // moment. For example, a ShiftDate at midnight plus an OpenTime of 09:30 gives
                // 09:30 on that day as the earliest point counted.
                ISpecification<OrderPayment> spec = new TotalCashRecievableSpecification(staffAccessId, staffAccessSyncId, openTime.Value);
                List<OrderPayment> listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                // A null or empty payment list also yields zero. Otherwise the Amount of every
                // matched payment is added; for example, payments of 40.00 and 12.50 give 52.50.
                if (listPayment != null && listPayment.Count > 0)
                {
                    return listPayment.Sum(x => x.Amount);
                }
            }
            return 0.0M;
        }

        /// <summary>
        /// This method calculates Cash Recieve amount
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        /// 3. calculate sum
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<decimal> GetCashRecieved(int staffAccessId, string staffAccessSyncId)
        {
            DateTime? openTime = await GetStoreOpenTime();
            if (openTime.HasValue)
            {
                // Payments are selected with TotalCashRecievableSpecification from the current
                // store open time onward, and their Amount values are summed. When no store shift
                // is open or no payment matches, the result is zero.
                ISpecification<OrderPayment> spec = new TotalCashRecievableSpecification(staffAccessId, staffAccessSyncId, openTime.Value);
                List<OrderPayment> listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listPayment != null && listPayment.Count > 0)
                {
                    return listPayment.Sum(x => x.Amount);
                }
            }
            return 0.0M;
        }

        public async Task<bool> IsPendingShiftEnd(int staffAccessId, string staffAccessSyncId)
        {
            // A staff bank log counts only when three things hold. Its AccessId and its
            // AccessSyncId must both differ from the caller's, it must have started today or
            // earlier, and its OutTime must still be null. Because of the date test, a bank log
            // left open since a previous day is found as well.
            ISpecification<StaffBankLog> spec = new BaseSpecifcation<StaffBankLog>(x => x.AccessId != staffAccessId && x.AccessSyncId != staffAccessSyncId && x.InDate <= DateTime.Today && x.OutTime == null);
            bool isStaffPendingPendingShiftEnd = (await this.unitOfWork.staffBankLogRepository.Count(spec)) > 0;

            // Applies the same test to cashier-in logs, so any other cashier whose till record is
            // still open is detected here.
            ISpecification<StaffCashInLog> specCashIn = new BaseSpecifcation<StaffCashInLog>(x => x.AccessId != staffAccessId && x.AccessSyncId != staffAccessSyncId && x.InDate <= DateTime.Today && x.OutTime == null);
            bool isCashierPendingPendingShiftEnd = (await this.unitOfWork.staffCashInLogRepository.Count(specCashIn)) > 0;

            // The result is true only when the caller holds the open store shift and at least one
            // other bank or cashier record is still open. For example, another staff member's open
            // bank log gives false if the caller did not open the store shift.
            bool isLoggedInCasherOpenStore = await CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId);
            return (isStaffPendingPendingShiftEnd || isCashierPendingPendingShiftEnd) && isLoggedInCasherOpenStore;
        }

        public async Task<StaffClockInLog> GetClockInDetails(int staffAccessId, string staffAccessSyncId)
        {
            // Finds the caller's clock-in row that is still open and is dated today or earlier. A
            // row left unclosed from an earlier day is therefore still returned.
            ISpecification<StaffClockInLog> spec = new BaseSpecifcation<StaffClockInLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId.Equals(staffAccessSyncId)) && x.ClockDate <= DateTime.Today && x.OutTime == null);
            return await this.unitOfWork.staffClockInLogRepository.SingleOrDefault(spec);
        }

        public async Task<bool> ClockIn(int staffAccessId, string staffAccessSyncId)
        {
            System.DateTime currentDate = System.DateTime.Today;
            // The open-row filter also accepts a clock-in left open on an earlier day. That older
            // row satisfies the check, so no new row is added for today.
            ISpecification<StaffClockInLog> spec = new BaseSpecifcation<StaffClockInLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.ClockDate <= currentDate && x.OutTime == null);
            var clockIn = await this.unitOfWork.staffClockInLogRepository.FirstOrDefault(spec);
            // A new row, carrying today's date and the current time of day, is inserted only when
            // no open row exists. Both branches return true, so calling the method again adds no
            // second row.
            if (clockIn == null)
            {
                clockIn = new StaffClockInLog();
                clockIn.AccessId = staffAccessId;
                clockIn.AccessSyncId = staffAccessSyncId;
                clockIn.ClockDate = currentDate;
                clockIn.InTime = System.DateTime.Now.TimeOfDay;
                clockIn.OutTime = null;
                await this.unitOfWork.staffClockInLogRepository.Add(clockIn);
                await this.unitOfWork.Complete();
                return true;
            }
            else
            {
                return true;
            }
        }

        public async Task<bool> ClockOut(int staffAccessId, string staffAccessSyncId)
        {
            System.DateTime currentDate = System.DateTime.Today;
            ISpecification<StaffClockInLog> spec = new BaseSpecifcation<StaffClockInLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.ClockDate <= currentDate && x.OutTime == null);
            // Looks up the same open row that ClockIn would have matched. When none exists the
            // method returns false and writes nothing.
            var clockIn = await this.unitOfWork.staffClockInLogRepository.FirstOrDefault(spec);
            if (clockIn != null)
            {
                // Only OutTime changes; ClockDate keeps the day the row was opened. A row opened
                // yesterday and closed now therefore pairs yesterday's date with today's clock
                // time.
                clockIn.OutTime = System.DateTime.Now.TimeOfDay;
                this.unitOfWork.staffClockInLogRepository.Update(clockIn);
                await this.unitOfWork.Complete();
                return true;
            }
            else
            {
                return false;
            }
        }

        public async Task<List<StaffCashInLog>> GetCashierInDetails()
        {
            // This overload builds the specification without a staff key and returns every
            // cashier-in log it matches, as a list.
            ISpecification<StaffCashInLog> spec = new CashierInSpecification();
            return await this.unitOfWork.staffCashInLogRepository.Find(spec);
        }

        public async Task<StaffCashInLog> GetCashierInDetails(int staffAccessId, string staffAccessSyncId)
        {
            // This overload passes the staff key to the specification and expects at most one row,
            // returning it or null.
            ISpecification<StaffCashInLog> spec = new CashierInSpecification(staffAccessId, staffAccessSyncId);
            return await this.unitOfWork.staffCashInLogRepository.SingleOrDefault(spec);
        }

        public async Task<StaffCashInLog> GetTillStartDetails()
        {
            ISpecification<StaffCashInLog> spec = new TillStartSpecification();
            // Returns the first cashier-in log matched by TillStartSpecification, or null when
            // there is none.
            var till=await this.unitOfWork.staffCashInLogRepository.FirstOrDefault(spec);
            return till;
        }


        public async Task<bool> CheckIsStoreOpen()
        {
            System.DateTime currentDate = System.DateTime.Today;
            // The store counts as open while any cashier-in log, from any staff member, dated
            // today or earlier still has a null OutTime. Store shift rows are not consulted here.
            ISpecification<StaffCashInLog> spec = new BaseSpecifcation<StaffCashInLog>(x => (x.InDate <= currentDate && x.OutTime == null));
            return (await this.unitOfWork.staffCashInLogRepository.Count(spec)) > 0;
        }

        private async Task OpenStore(int staffAccessId, string staffAccessSyncId)
        {
            // Builds a store shift row stamped with today's date, the current time of day and a
            // null CloseTime. No Complete call is made here; CashierIn calls Complete right after
            // adding its own cash-in log.
            StoreShiftLog storeShiftLog = new StoreShiftLog();
            storeShiftLog.AccessId = staffAccessId;
            storeShiftLog.AccessSyncId = staffAccessSyncId;
            storeShiftLog.ShiftDate = System.DateTime.Today;
            storeShiftLog.OpenTime = System.DateTime.Now.TimeOfDay;
            storeShiftLog.CloseTime = null;
            await this.unitOfWork.storeShiftLogRepository.Add(storeShiftLog);
        }

        public async Task<bool> CashierIn(int staffAccessId, string staffAccessSyncId, int cashDrawerId, string cashDrawerSyncId, decimal amount)
        {
            System.DateTime currentDate = System.DateTime.Today;
            // An open cashier-in log for this staff key, dated today or earlier, blocks a second
            // one. In that case the method returns false without touching the store shift.
            ISpecification<StaffCashInLog> spec = new BaseSpecifcation<StaffCashInLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.InDate <= currentDate && x.OutTime == null);
            var cashIn = await this.unitOfWork.staffCashInLogRepository.FirstOrDefault(spec);
            if (cashIn == null)
            {
                // The store-open check runs before the new cash-in log is added. As a result, the
                // first cashier to arrive while no cashier log is open creates the store shift
                // row, and cashiers who arrive later do not.
                if (!await CheckIsStoreOpen()) //Store is not open
                {
                    await OpenStore(staffAccessId, staffAccessSyncId);
                }

                cashIn = new StaffCashInLog();
                cashIn.AccessId = staffAccessId;
                cashIn.AccessSyncId = staffAccessSyncId;
                cashIn.InDate = System.DateTime.Today;
                // The drawer key and the opening float amount are stored on the log. ShortAmount
                // starts at zero and ShortReason starts empty; CashierOut overwrites both later.
                cashIn.cashDrawerId = cashDrawerId;
                cashIn.cashDrawerSyncId = cashDrawerSyncId;
                cashIn.InTime = System.DateTime.Now.TimeOfDay;
                cashIn.Amount = amount;
                cashIn.ShortAmount = 0.00M;
                cashIn.ShortReason = string.Empty;
                cashIn.OutTime = null;
                await this.unitOfWork.staffCashInLogRepository.Add(cashIn);
                await this.unitOfWork.Complete();
                return true;
            }
            else
            {
                return false;
            }
        }

        public async Task<bool> CheckCashierHasOpenStore(int staffAccessId, string staffAccessSyncId)
        {
            System.DateTime currentDate = System.DateTime.Today;
            // Only a store shift opened under this exact staff key and not yet closed counts.
            // Holding that row decides two things: whether a cashier-out closes the store, and
            // whether the other-cashier figures are returned at all.
            ISpecification<StoreShiftLog> spec = new BaseSpecifcation<StoreShiftLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.ShiftDate <= currentDate && x.CloseTime == null);
            return (await this.unitOfWork.storeShiftLogRepository.Count(spec)) > 0;
        }

        private async Task CloseStore(int staffAccessId, string staffAccessSyncId)
        {
            System.DateTime currentDate = System.DateTime.Today;
            ISpecification<StoreShiftLog> spec = new BaseSpecifcation<StoreShiftLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.ShiftDate <= currentDate && x.CloseTime == null);
            // Looks for this staff member's open store shift. If one exists, its CloseTime is
            // stamped with the current time of day; otherwise nothing happens. The update waits
            // for the Complete call in CashierOut.
            var storeShiftLog = await this.unitOfWork.storeShiftLogRepository.SingleOrDefault(spec);
            if (storeShiftLog != null)
            {
                storeShiftLog.CloseTime = System.DateTime.Now.TimeOfDay;
                this.unitOfWork.storeShiftLogRepository.Update(storeShiftLog);
            }
        }

        public async Task<bool> CashierOut(int staffAccessId, string staffAccessSyncId, decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            System.DateTime currentDate = System.DateTime.Today;
            ISpecification<StaffCashInLog> spec = new BaseSpecifcation<StaffCashInLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.InDate <= currentDate && x.OutTime == null);
            var cashIn = await this.unitOfWork.staffCashInLogRepository.FirstOrDefault(spec);
            // The store shift is closed only when the cashier checking out is the one who opened
            // it. Other cashiers who check out leave the store open for the rest.
            if (cashIn != null)
            {
                // Close store
                if (await CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId))
                {
                    await CloseStore(staffAccessId, staffAccessSyncId);
                }

                // Stores the counted cash in hand and the short amount and reason exactly as the
                // caller supplied them. No comparison with the expected figures is made here.
                cashIn.OutTime = System.DateTime.Now.TimeOfDay;
                cashIn.CashInHand = cashInHand;
                cashIn.ShortAmount = cashShortAmount;
                cashIn.ShortReason = cashShortReason;
                this.unitOfWork.staffCashInLogRepository.Update(cashIn);

                // Clock out if clocked in
                await ClockOut(staffAccessId, staffAccessSyncId);
                // ClockOut calls Complete itself when it finds an open clock-in row. This final
                // Complete runs in both cases, and the method reports true because an open
                // cashier-in log was found.
                await this.unitOfWork.Complete();
                return true;
            }
            else
            {
                // With no open cashier-in log for this staff key, nothing is written and false is
                // returned.
                return false;
            }
        }

        public async Task<StaffBankLog> GetStaffBankInDetails(int staffAccessId, string staffAccessSyncId)
        {
            ISpecification<StaffBankLog> spec = new BaseSpecifcation<StaffBankLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.InDate <= DateTime.Today && x.OutTime == null);
            // Returns the staff key's bank log that is still open and dated today or earlier, or
            // null when none is open.
            return await this.unitOfWork.staffBankLogRepository.SingleOrDefault(spec);
        }

        public async Task<bool> StaffBankIn(int staffAccessId, string staffAccessSyncId, int amountProvidedBy, decimal amount)
        {
            System.DateTime currentDate = System.DateTime.Today;
            ISpecification<StaffBankLog> spec = new BaseSpecifcation<StaffBankLog>(x => x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId && x.InDate <= currentDate && x.OutTime == null);
            var staffBank = await this.unitOfWork.staffBankLogRepository.FirstOrDefault(spec);
            // Follows the same pattern as CashierIn but never opens a store shift. A bank log is
            // created only when none is open, and providedBy records the id passed in as
            // amountProvidedBy. When a log is already open, the method returns false.
            if (staffBank == null)
            {
                staffBank = new StaffBankLog();
                staffBank.AccessId = staffAccessId;
                staffBank.AccessSyncId = staffAccessSyncId;
                staffBank.InDate = DateTime.Today;
                staffBank.providedBy = amountProvidedBy;
                staffBank.Amount = amount;
                staffBank.ShortAmount = 0.00M;
                staffBank.ShortReason = string.Empty;
                staffBank.InTime = DateTime.Now.TimeOfDay;
                staffBank.OutTime = null;
                await this.unitOfWork.staffBankLogRepository.Add(staffBank);
                await this.unitOfWork.Complete();
                return true;
            }
            else
            {
                return false;
            }
        }

        public async Task<bool> StaffBankOut(int staffAccessId, string staffAccessSyncId, decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            System.DateTime currentDate = System.DateTime.Today;
            ISpecification<StaffBankLog> spec = new BaseSpecifcation<StaffBankLog>(x => (x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId) && x.InDate <= currentDate && x.OutTime == null);
            var staffBank = await this.unitOfWork.staffBankLogRepository.FirstOrDefault(spec);
            if (staffBank != null)
            {                
                // Closes the bank log with the counted cash and the short details. The store shift
                // is left untouched, even if this staff member happened to open it.
                staffBank.OutTime = System.DateTime.Now.TimeOfDay;
                staffBank.CashInHand = cashInHand;
                staffBank.ShortAmount = cashShortAmount;
                staffBank.ShortReason = cashShortReason;
                this.unitOfWork.staffBankLogRepository.Update(staffBank);

                // Clock out if clocked in
                await ClockOut(staffAccessId, staffAccessSyncId);
                // ClockOut may already have called Complete when it found an open clock-in. This
                // call runs either way before the method reports true.
                await this.unitOfWork.Complete();

                return true;
            }
            else
            {
                return false;
            }
        }

        public async Task<StoreShiftLog?> GetStoreOpenDetails()
        {
            // Any store shift that has an OpenTime and a null CloseTime is treated as the current
            // one, whoever opened it. Every sales figure in this class takes its start time from
            // this row.
            ISpecification<StoreShiftLog> spec = new BaseSpecifcation<StoreShiftLog>(x => x.OpenTime != null && x.CloseTime == null);
            return await this.unitOfWork.storeShiftLogRepository.SingleOrDefault(spec);
        }

        public async Task<DateTime?> GetStoreOpenTime()
        {
            var storeOpenTime = await GetStoreOpenDetails();
            if(storeOpenTime!= null && storeOpenTime.OpenTime.HasValue)
            {
                // The open time of day is added to ShiftDate. For example, a ShiftDate at midnight
                // with an OpenTime of 14:15 gives 14:15 on the shift day. Null is returned when no
                // shift is open or the shift lacks an OpenTime.
                return storeOpenTime.ShiftDate.Add(storeOpenTime.OpenTime.Value);
            }
            return null;
        }

        public async Task<StoreShiftLog?> GetStoreCloseDetails()
        {
            ISpecification<StoreShiftLog> spec = new StoreCloseDetailsSpecification();
            // Returns the first store shift matched by StoreCloseDetailsSpecification, or null
            // when there is none.
            return await this.unitOfWork.storeShiftLogRepository.FirstOrDefault(spec);
        }

        public async Task<List<SalesStat>> GetSales(int staffAccessId, string staffAccessSyncId)
        {
            // The list order is fixed: total, cash, debit, credit. Each entry comes from an Actual
            // method, which adds up order Total or payment ActualSale rather than payment Amount.
            var listSalesStat = new List<SalesStat>();
            listSalesStat.Add(await GetActualTotalSale(staffAccessId, staffAccessSyncId));
            listSalesStat.Add(await GetActualCashSale(staffAccessId, staffAccessSyncId));
            listSalesStat.Add(await GetActualDebitSale(staffAccessId, staffAccessSyncId));
            listSalesStat.Add(await GetActualCreditSale(staffAccessId, staffAccessSyncId));
            return listSalesStat;
        }

        public async Task<List<SalesStat>> GetExpectedMoney(int staffAccessId, string staffAccessSyncId)
        {
            // Expected money has no total entry and adds up payment Amount. Balance returned is
            // subtracted from the cash entry only.
            var listSalesStat = new List<SalesStat>();            
            listSalesStat.Add(await GetCashSale(staffAccessId, staffAccessSyncId));
            listSalesStat.Add(await GetDebitSale(staffAccessId, staffAccessSyncId));
            listSalesStat.Add(await GetCreditSale(staffAccessId, staffAccessSyncId));
            return listSalesStat;
        }

        public async Task<List<SalesStat>> GetOtherCashierSales(int staffAccessId, string staffAccessSyncId)
        {
            var listSalesStat = new List<SalesStat>();
            // Only the cashier who opened the current store shift receives other cashiers'
            // figures. Any other caller gets an empty list.
            if (await CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId))
            {
                listSalesStat.Add(await GetOtherCashierActualTotalSale(staffAccessId, staffAccessSyncId));
                listSalesStat.Add(await GetOtherCashierActualCashSale(staffAccessId, staffAccessSyncId));
                listSalesStat.Add(await GetOtherCashierActualDebitSale(staffAccessId, staffAccessSyncId));
                listSalesStat.Add(await GetOtherCashierActualCreditSale(staffAccessId, staffAccessSyncId));
            }
            return listSalesStat;
        }

        public async Task<List<SalesStat>> GetOtherCashierExpectedMoney(int staffAccessId, string staffAccessSyncId)
        {
            var listSalesStat = new List<SalesStat>();
            // Uses the same owner check as GetOtherCashierSales, so a caller who does not hold the
            // open store shift gets an empty list.
            if (await CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId))
            {
                listSalesStat.Add(await GetOtherCashierCashSale(staffAccessId, staffAccessSyncId));
                listSalesStat.Add(await GetOtherCashierDebitSale(staffAccessId, staffAccessSyncId));
                listSalesStat.Add(await GetOtherCashierCreditSale(staffAccessId, staffAccessSyncId));
            }
            return listSalesStat;
        }

        public async Task<decimal> GetRoundOffLeft(int staffAccessId, string staffAccessSyncId)
        {
            decimal roundOff = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Matches orders settled by this staff key, with settled status, since the store
                // opened. Only positive RoundOff values are added; for example, +0.20, -0.10 and
                // +0.05 give 0.25. RoundOff is read with .Value on every matched row, so each
                // order needs one.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy == staffAccessId && x.SettledBySync == staffAccessSyncId
                     && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    roundOff = listOrder.Where(x => x.RoundOff.Value > 0.00M).Sum(x => x.RoundOff.Value);
            }
            return roundOff;
        }

        public async Task<decimal> GetRoundOffCharged(int staffAccessId, string staffAccessSyncId)
        {
            decimal roundOff = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Matches the same orders but adds only negative RoundOff values. In the example
                // above the result would be -0.10, so this figure is zero or below.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy == staffAccessId && x.SettledBySync == staffAccessSyncId
                     && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    roundOff = listOrder.Where(x => x.RoundOff.Value < 0.00M).Sum(x => x.RoundOff.Value);
            }
            return roundOff;
        }

        /// <summary>
        /// This method calculates Total Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all orders taken by staffAccessId from the time returned in step 1 to now
        /// 3. only calculate Sum of 'TotalRecieved - BalanceReturn'
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetTotalSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            // A PaymentModeId of -1 marks the total entry, which belongs to no single payment
            // mode. Amount stays unset when no store shift is open or no order matches.
            Sale.PaymentModeId = -1;
            Sale.PaymentModeName = "Total Sale";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy == staffAccessId && x.SettledBySync == staffAccessSyncId
                    && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Subtracts the summed BalanceReturn from the summed TotalRecieved. For
                    // example, 50 and 30 received with 5 and 0 returned gives 75. The nullable Sum
                    // skips null TotalRecieved values, but BalanceReturn is read with .Value, so
                    // every matched order must have it.
                    Sale.Amount = (listOrder.Sum(x => x.TotalRecieved).Value - listOrder.Sum(x => x.BalanceReturn.Value));
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates Actual Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all orders taken by staffAccessId from the time returned in step 1 to now
        /// 3. only calculate Sum of 'Total'
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetActualTotalSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = -1;
            Sale.PaymentModeName = "Total Sale";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy == staffAccessId && x.SettledBySync == staffAccessSyncId
                    && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // The actual total adds up each order's Total instead of received minus
                    // returned.
                    Sale.Amount = listOrder.Sum(x => x.Total);
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates Cash Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Cash'
        /// 3. calculate sum
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetCashSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.Cash;
            Sale.PaymentModeName = "Cash";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Cash payments are chosen by CashSaleSpecification from the store open time
                // onward.
                ISpecification<OrderPayment> spec = new CashSaleSpecification(staffAccessId, staffAccessSyncId, storeOpenTime.Value);
                List<OrderPayment>? listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listPayment != null && listPayment.Count > 0)
                {
                    // The returned amount comes from GetCashReturned, which counts the balance
                    // returned on all of this staff member's settled orders, whatever their
                    // payment mode. It is subtracted only when at least one cash payment exists.
                    // For example, cash of 120 and 80 with 15 returned gives 185.
                    decimal balanceReturned = await GetCashReturned(staffAccessId, staffAccessSyncId);
                    Sale.Amount = listPayment.Sum(x => x.Amount) - balanceReturned;
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates ActualCash Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Cash'
        /// 3. calculate ActualSale
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetActualCashSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.Cash;
            Sale.PaymentModeName = "Cash";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new CashSaleSpecification(staffAccessId, staffAccessSyncId, storeOpenTime.Value);
                List<OrderPayment>? listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listPayment != null && listPayment.Count > 0)
                {
                    // Adds up ActualSale over the same cash payments, with no balance-return
                    // deduction.
                    Sale.Amount = listPayment.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates Debit Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Debit'
        /// 3. calculate sum
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetDebitSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.DebitCard;
            Sale.PaymentModeName = "Debit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // The filter goes through each payment's Order: settled by this staff key, with
                // settled status and SettledOn at or after the open time. The payment itself must
                // be a debit card payment. Amount is summed as it stands.
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledBy == staffAccessId && x.Order.SettledBySync == staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.DebitCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    Sale.Amount = listOrder.Sum(x => x.Amount);
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates ActualDebit Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Debit'
        /// 3. calculate ActualSale
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetActualDebitSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.DebitCard;
            Sale.PaymentModeName = "Debit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledBy == staffAccessId && x.Order.SettledBySync == staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.DebitCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Uses the same debit selection as GetDebitSale but adds up ActualSale.
                    Sale.Amount = listOrder.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        /// <summary>
        /// This method calculates Credit Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Credit'
        /// 3. calculate sum
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetCreditSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.CreditCard;
            Sale.PaymentModeName = "Credit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Uses the same order filter as the debit query but keeps only credit card
                // payments, summing their Amount.
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledBy == staffAccessId && x.Order.SettledBySync == staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.CreditCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    Sale.Amount = listOrder.Sum(x => x.Amount);
                }
            }
            return Sale;
        }
        
        /// <summary>
        /// This method calculates ActualCredit Sale
        /// How? 
        /// 1. take store open time
        /// 2. filter all order payment from the time returned in step 1 to now
        ///    where payment type is 'Credit'
        /// 3. calculate ActualSale
        /// </summary>
        /// <param name="staffAccessId"></param>
        /// <param name="staffAccessSyncId"></param>
        /// <returns></returns>
        public async Task<SalesStat> GetActualCreditSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.CreditCard;
            Sale.PaymentModeName = "Credit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledBy == staffAccessId && x.Order.SettledBySync == staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.CreditCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Uses the same credit selection as GetCreditSale, adding up ActualSale.
                    Sale.Amount = listOrder.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierTotalSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = -1;
            Sale.PaymentModeName = "Total Sale";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Matches orders settled by staff flagged as cashiers whose AccessId and sync id
                // both differ from the caller's, with settled status, since the store opened. The
                // received-minus-returned arithmetic is the same as in GetTotalSale. Orders
                // settled by staff not flagged as cashiers are excluded.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledByStaffAccess.IsCashier == true && x.SettledBy != staffAccessId && x.SettledBySync != staffAccessSyncId
                    && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    Sale.Amount = (listOrder.Sum(x => x.TotalRecieved).Value - listOrder.Sum(x => x.BalanceReturn.Value));
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierActualTotalSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = -1;
            Sale.PaymentModeName = "Total Sale";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledByStaffAccess.IsCashier == true && x.SettledBy != staffAccessId && x.SettledBySync != staffAccessSyncId
                    && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Adds up order Total for the other cashiers' settled orders.
                    Sale.Amount = listOrder.Sum(x => x.Total);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierCashSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.Cash;
            Sale.PaymentModeName = "Cash";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Cash payments of other cashiers are chosen by OtherCashierCashSaleSpecification.
                ISpecification<OrderPayment> spec = new OtherCashierCashSaleSpecification(staffAccessId, staffAccessSyncId, storeOpenTime.Value);
                List<OrderPayment>? listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listPayment != null && listPayment.Count > 0)
                {
                    // The deduction comes from GetCashReturnedOtherCashier, which uses the same
                    // other-cashier order set. As in GetCashSale, it is applied only when at least
                    // one cash payment matched.
                    decimal balanceReturned = await GetCashReturnedOtherCashier(staffAccessId, staffAccessSyncId);
                    Sale.Amount = listPayment.Sum(x => x.Amount) - balanceReturned;
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierActualCashSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.Cash;
            Sale.PaymentModeName = "Cash";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new OtherCashierCashSaleSpecification(staffAccessId, staffAccessSyncId, storeOpenTime.Value);
                List<OrderPayment>? listPayment = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listPayment != null && listPayment.Count > 0)
                {
                    // Adds up ActualSale over the other cashiers' cash payments, with no
                    // deduction.
                    Sale.Amount = listPayment.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierDebitSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.DebitCard;
            Sale.PaymentModeName = "Debit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Selects debit card payments whose order was settled by another cashier since the
                // store opened, and sums their Amount.
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledByStaffAccess.IsCashier == true && x.Order.SettledBy != staffAccessId && x.Order.SettledBySync != staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.DebitCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    Sale.Amount = listOrder.Sum(x => x.Amount);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierActualDebitSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.DebitCard;
            Sale.PaymentModeName = "Debit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledByStaffAccess.IsCashier == true && x.Order.SettledBy != staffAccessId && x.Order.SettledBySync != staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.DebitCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Adds up ActualSale over the same other-cashier debit payments.
                    Sale.Amount = listOrder.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierCreditSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.CreditCard;
            Sale.PaymentModeName = "Credit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Selects credit card payments whose order was settled by another cashier since
                // the store opened, and sums their Amount.
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledByStaffAccess.IsCashier == true && x.Order.SettledBy != staffAccessId && x.Order.SettledBySync != staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.CreditCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    Sale.Amount = listOrder.Sum(x => x.Amount);
                }
            }
            return Sale;
        }

        public async Task<SalesStat> GetOtherCashierActualCreditSale(int staffAccessId, string staffAccessSyncId)
        {
            SalesStat Sale = new SalesStat();
            Sale.PaymentModeId = (int)PaymentMode.CreditCard;
            Sale.PaymentModeName = "Credit";
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<OrderPayment> spec = new BaseSpecifcation<OrderPayment>(x => x.Order.SettledByStaffAccess.IsCashier == true && x.Order.SettledBy != staffAccessId && x.Order.SettledBySync != staffAccessSyncId
                    && x.Order.OrderStatus == (int)enumOrderStatus.Settled && x.Order.SettledOn >= storeOpenTime.Value && x.paymentMode == (int)PaymentMode.CreditCard);
                List<OrderPayment>? listOrder = await this.unitOfWork.orderPaymentRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Adds up ActualSale over the same other-cashier credit payments.
                    Sale.Amount = listOrder.Sum(x => x.ActualSale);
                }
            }
            return Sale;
        }

        public async Task<List<RoundOffStat>> GetRoundOffStat(int staffAccessId, string staffAccessSyncId)
        {
            // Builds three entries in a fixed order: round-off left, round-off charged, balance
            // returned. All three are scoped to this staff key and the current store shift.
            RoundOffStat RoundOffLeft = new RoundOffStat();
            RoundOffLeft.Name = "R.Off Left";
            RoundOffLeft.Amount = await GetRoundOffLeft(staffAccessId, staffAccessSyncId);

            RoundOffStat RoundOffCharged = new RoundOffStat();
            RoundOffCharged.Name = "R.Off Charged";
            RoundOffCharged.Amount = await GetRoundOffCharged(staffAccessId, staffAccessSyncId);

            RoundOffStat CashReturned = new RoundOffStat();
            // The escaped backslash puts a single backslash into the displayed label.
            CashReturned.Name = "B\\R (All Pay Mode)";
            CashReturned.Amount = await GetCashReturned(staffAccessId, staffAccessSyncId);

            List<RoundOffStat> listRoundOffStat = new List<RoundOffStat>();
            listRoundOffStat.Add(RoundOffLeft);
            listRoundOffStat.Add(RoundOffCharged);
            listRoundOffStat.Add(CashReturned);
            return listRoundOffStat;
        }

        public async Task<decimal> GetCashReturned(int staffAccessId, string staffAccessSyncId)
        {
            decimal cashReturned = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledBy == staffAccessId
                     && x.SettledBySync == staffAccessSyncId && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    cashReturned = listOrder.Where(x => x.BalanceReturn.Value > 0.00M).Sum(x => x.BalanceReturn.Value);
            }
            return cashReturned;
        }

        public async Task<List<RoundOffStat>> GetOtherCashierRoundOffStat(int staffAccessId, string staffAccessSyncId)
        {
            List<RoundOffStat> listRoundOffStat= new List<RoundOffStat>();
            // The three other-cashier entries are built only for the cashier who opened the
            // current store shift. Any other caller gets an empty list.
            if (await CheckCashierHasOpenStore(staffAccessId, staffAccessSyncId))
            {
                RoundOffStat RoundOffLeft = new RoundOffStat();
                RoundOffLeft.Name = "R.Off Left";
                RoundOffLeft.Amount = await GetRoundOffLeftOtherCashier(staffAccessId, staffAccessSyncId);

                RoundOffStat RoundOffCharged = new RoundOffStat();
                RoundOffCharged.Name = "R.Off Charged";
                RoundOffCharged.Amount = await GetRoundOffChargedOtherCashier(staffAccessId, staffAccessSyncId);

                RoundOffStat CashReturned = new RoundOffStat();
                CashReturned.Name = "B\\R (All Pay Mode)";
                CashReturned.Amount = await GetCashReturnedOtherCashier(staffAccessId, staffAccessSyncId);

                listRoundOffStat.Add(RoundOffLeft);
                listRoundOffStat.Add(RoundOffCharged);
                listRoundOffStat.Add(CashReturned);                
            }
            return listRoundOffStat;
        }

        public async Task<decimal> GetRoundOffLeftOtherCashier(int staffAccessId, string staffAccessSyncId)
        {
            decimal roundOff = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Matches orders settled by other cashiers since the store opened and adds up only
                // positive RoundOff values.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy != staffAccessId && x.SettledBySync != staffAccessSyncId
                     && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledByStaffAccess.IsCashier == true && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    roundOff = listOrder.Where(x => x.RoundOff.Value > 0.00M).Sum(x => x.RoundOff.Value);
            }
            return roundOff;
        }

        public async Task<decimal> GetRoundOffChargedOtherCashier(int staffAccessId, string staffAccessSyncId)
        {
            decimal roundOff = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Matches the same other-cashier orders but keeps only negative RoundOff values,
                // so the result is zero or below.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.SettledBy != staffAccessId && x.SettledBySync != staffAccessSyncId
                     && x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledByStaffAccess.IsCashier == true && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    roundOff = listOrder.Where(x => x.RoundOff.Value < 0.00M).Sum(x => x.RoundOff.Value);
            }
            return roundOff;
        }

        public async Task<decimal> GetCashReturnedOtherCashier(int staffAccessId, string staffAccessSyncId)
        {
            decimal cashReturned = 0.00M;
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                // Adds up positive BalanceReturn values over the other-cashier orders.
                // GetOtherCashierCashSale subtracts this same figure.
                ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.OrderStatus == (int)enumOrderStatus.Settled && x.SettledBy != staffAccessId
                     && x.SettledBySync != staffAccessSyncId && x.SettledByStaffAccess.IsCashier == true && x.SettledOn >= storeOpenTime.Value);
                List<Order>? listOrder = await this.unitOfWork.orderRepository.Find(spec);
                if (listOrder != null && listOrder.Count > 0)
                    cashReturned = listOrder.Where(x => x.BalanceReturn.Value > 0.00M).Sum(x => x.BalanceReturn.Value);
            }
            return cashReturned;
        }

        public async Task<bool> CheckIsDayShiftOver(int staffAccessId, string staffAccessSyncId)
        {
            bool isShiftOver= false;
            // When no store shift is open, the method returns false without looking up the staff.
            DateTime? storeOpenTime = await GetStoreOpenTime();
            if (storeOpenTime.HasValue)
            {
                ISpecification<StaffAccess> spec = new BaseSpecifcation<StaffAccess>(x => x.Id == staffAccessId && x.SyncId == staffAccessSyncId);
                StaffAccess? staff=await this.unitOfWork.staffAccessRepository.FirstOrDefault(spec);
                // The staff row must exist and the id must be positive. IsCashier is then read
                // with .Value, so a staff row with no flag cannot get through the branch.
                if (staff != null && staffAccessId > 0)
                {
                    DateTime openDate = storeOpenTime.Value.Date;
                    TimeSpan openTime = storeOpenTime.Value.TimeOfDay;
                    // Cashiers are checked against cashier-in logs and everyone else against staff
                    // bank logs. In both cases a log counts whether or not its OutTime has been
                    // set.
                    if (staff.IsCashier.Value)
                    {
                        ISpecification<StaffCashInLog> specStaff = new BaseSpecifcation<StaffCashInLog>(x => x.InDate>=openDate && x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId);
                        List<StaffCashInLog>? listCashierDayLog = await this.unitOfWork.staffCashInLogRepository.Find(specStaff);
                        if (listCashierDayLog != null && listCashierDayLog.Count > 0)
                        {
                            // InDate must fall on or after the open date, and InTime is compared
                            // only as a time of day with the open time. For example, with the
                            // store open at 09:00, a log started at 10:30 that day gives true,
                            // while a log started at 08:00 on a later day fails the time test.
                            StaffCashInLog? cashierShiftLog=listCashierDayLog.Where(x => x.InTime.Value >= openTime).FirstOrDefault();
                            isShiftOver = cashierShiftLog != null;
                        }
                    }
                    else
                    {
                        ISpecification<StaffBankLog> specStaff = new BaseSpecifcation<StaffBankLog>(x => x.InDate >= openDate && x.AccessId == staffAccessId && x.AccessSyncId == staffAccessSyncId);
                        List<StaffBankLog>? listStaffBankDayLog = await this.unitOfWork.staffBankLogRepository.Find(specStaff);
                        if (listStaffBankDayLog != null && listStaffBankDayLog.Count > 0)
                        {
                            // Applies the same date and time-of-day test to bank logs for staff
                            // who are not cashiers.
                            StaffBankLog? staffShiftLog = listStaffBankDayLog.Where(x => x.InTime.Value >= openTime).FirstOrDefault();
                            isShiftOver = staffShiftLog != null;
                        }
                    }                                  
                }                    
            }
            // Stays false unless a matching log was found in the branch that applies to this staff
            // member.
            return isShiftOver;
        }
    }
}
