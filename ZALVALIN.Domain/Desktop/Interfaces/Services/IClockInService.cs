/*
 * Declares staff shift and cash-handling operations. These include clock in and out, bank in and
 * out, cashier in and out against a cash drawer, store open and close status, and sales, expected
 * money and round-off figures. Most methods identify the staff member by a numeric id paired with
 * a sync id string. GetCashDrawers, the parameterless GetCashierInDetails, GetTillStartDetails and
 * the store-status methods take no staff. Amounts are passed as decimal.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IClockInService
    {
        Task<List<CashDrawer>> GetCashDrawers();
        Task<List<CashDrawer>> GetStaffCashDrawer(int staffAccessId, string staffAccessSyncId);
        Task<CashDrawer> GetCashDrawer(int staffAccessId, string staffAccessSyncId);
        Task<decimal> GetCashRecievable(int staffAccessId, string staffAccessSyncId);
        Task<decimal> GetCashRecieved(int staffAccessId, string staffAccessSyncId);
        Task<bool> IsPendingShiftEnd(int staffAccessId, string staffAccessSyncId);


        Task<StaffClockInLog> GetClockInDetails(int staffAccessId, string staffAccessSyncId);
        Task<bool> ClockIn(int staffAccessId,string staffAccessSyncId);
        Task<bool> ClockOut(int staffAccessId, string staffAccessSyncId);

        Task<StaffBankLog> GetStaffBankInDetails(int staffAccessId, string staffAccessSyncId);
        /// <summary>
        /// StaffBankIn takes an int amountProvidedBy alongside the decimal amount. StaffBankOut
        /// instead takes cash in hand, a short amount and a text reason for the shortage.
        /// </summary>
        Task<bool> StaffBankIn(int staffAccessId, string staffAccessSyncId,int amountProvidedBy,decimal amount);
        Task<bool> StaffBankOut(int staffAccessId, string staffAccessSyncId, decimal cashInHand,decimal cashShortAmount,string cashShortReason);


        Task<List<StaffCashInLog>> GetCashierInDetails();
        Task<StaffCashInLog> GetCashierInDetails(int staffAccessId, string staffAccessSyncId);
        /// <summary>
        /// CashierIn names the drawer by both its id and its sync id, plus a decimal amount.
        /// </summary>
        Task<bool> CashierIn(int staffAccessId, string staffAccessSyncId,int cashDrawerId, string cashDrawerSyncId, decimal amount);
        /// <summary>
        /// CashierOut takes the same closing trio as StaffBankOut: cash in hand, short amount and
        /// short reason.
        /// </summary>
        Task<bool> CashierOut(int staffAccessId, string staffAccessSyncId, decimal cashInHand, decimal cashShortAmount, string cashShortReason);
        Task<StaffCashInLog> GetTillStartDetails();
        Task<bool> CheckCashierHasOpenStore(int staffAccessId,string staffAccessSyncId);




        Task<bool> CheckIsStoreOpen();
        Task<StoreShiftLog> GetStoreOpenDetails();
        /// <summary>
        /// The return type is nullable, so callers must handle a null open time.
        /// </summary>
        Task<DateTime?> GetStoreOpenTime();
        Task<StoreShiftLog> GetStoreCloseDetails();

        #region Sales
        /// <summary>
        /// Most sales figures come in sets. A plain figure is paired with an OtherCashier variant,
        /// and the total, cash, debit and credit figures also have Actual forms; all are keyed by
        /// the same staff id and sync id.
        /// </summary>
        Task<List<SalesStat>> GetSales(int staffAccessId, string staffAccessSyncId);
        Task<List<SalesStat>> GetExpectedMoney(int staffAccessId, string staffAccessSyncId);
        Task<List<SalesStat>> GetOtherCashierSales(int staffAccessId, string staffAccessSyncId);
        Task<List<SalesStat>> GetOtherCashierExpectedMoney(int staffAccessId, string staffAccessSyncId);
        /// <summary>
        /// These round-off methods return bare decimals, while GetRoundOffStat further down returns
        /// a list of RoundOffStat.
        /// </summary>
        Task<decimal> GetRoundOffLeft(int staffAccessId, string staffAccessSyncId);
        Task<decimal> GetRoundOffCharged(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetTotalSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetActualTotalSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetCashSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetActualCashSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetDebitSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetActualDebitSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetCreditSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetActualCreditSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierTotalSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierActualTotalSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierCashSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierActualCashSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierDebitSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierActualDebitSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierCreditSale(int staffAccessId, string staffAccessSyncId);
        Task<SalesStat> GetOtherCashierActualCreditSale(int staffAccessId, string staffAccessSyncId);
        Task<decimal> GetCashReturned(int staffAccessId, string staffAccessSyncId);
        Task<List<RoundOffStat>> GetRoundOffStat(int staffAccessId, string staffAccessSyncId);
        Task<List<RoundOffStat>> GetOtherCashierRoundOffStat(int staffAccessId, string staffAccessSyncId);
        Task<bool> CheckIsDayShiftOver(int staffAccessId, string staffAccessSyncId);
        #endregion
    }

}
