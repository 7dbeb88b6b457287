/*
 * Client for the ClockIn controller covering a staff member's shift: clocking in and out, cash
 * drawer and cashier sessions, staff bank in and out, and sales, expected-money and round-off
 * figures for the current and other cashiers. Each method first copies the account service's
 * current header dictionary into headerList, then issues one GET or POST and returns the task
 * unawaited. The headers are read at call time, so each request carries whatever the account
 * service holds at that moment. Login headers must therefore be set there before these calls; if
 * none were ever set, null is passed as the headers.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using System.Globalization;

namespace ZALVALIN.Services.Station
{
    public class ClockInService : BaseHttpService, IClockInService
    {
        /// <summary>
        /// Source of the request headers; this service never builds headers itself and reuses the
        /// account service's login headers.
        /// </summary>
        private readonly IAccountService accountService;

        public ClockInService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appSettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appSettings, appSettingsOld, "ClockIn")
        {
            this.accountService = accountService;
        }

        public Task<RequestResponse<List<CashDrawer>>> GetCashDrawers()
        {
            // The same dictionary object the account service holds is reused, so ClearHeaders
            // there also empties it here. It is fetched again on every call, so when the account
            // service installs new headers, later calls pick them up.
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<CashDrawer>>>(null, SetEndPoint("GetCashDrawers"), string.Empty, headerList);
        }

        /// <summary>
        /// GetCashDrawers, GetStaffCashDrawer and GetCashDrawer differ only in their action name
        /// and result shape: the first two expect a list, the last a single CashDrawer.
        /// </summary>
        public Task<RequestResponse<List<CashDrawer>>> GetStaffCashDrawer()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<CashDrawer>>>(null, SetEndPoint("GetStaffCashDrawer"), string.Empty, headerList);
        }

        public Task<RequestResponse<CashDrawer>> GetCashDrawer()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<CashDrawer>>(null, SetEndPoint("GetCashDrawer"), string.Empty, headerList);
        }

        public Task<RequestResponse<decimal>> GetCashRecieved()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<decimal>>(null, SetEndPoint("GetCashRecieved"), string.Empty, headerList);
        }

        public Task<RequestResponse<decimal>> GetCashRecievable()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<decimal>>(null, SetEndPoint("GetCashRecievable"), string.Empty, headerList);
        }

        public Task<RequestResponse<bool>> IsPendingShiftEnd()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(null, SetEndPoint("IsPendingShiftEnd"), string.Empty, headerList);
        }

        public Task<RequestResponse<StaffClockInLog>> GetClockInDetails()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<StaffClockInLog>>(null, SetEndPoint("GetClockInDetails"), string.Empty, headerList);
        }

        public Task<RequestResponse<bool>> ClockIn()
        {
            headerList = accountService.GetHeaders();
            // ClockIn and ClockOut post an empty string as the body, so the action name and the
            // headers are the only input sent from here.
            return httpService.PostItemAsync<RequestResponse<bool>, string>(string.Empty, headerList, SetEndPoint("ClockIn"), string.Empty);
        }

        public Task<RequestResponse<bool>> ClockOut()
        {
            headerList = accountService.GetHeaders();
            return httpService.PostItemAsync<RequestResponse<bool>, string>(string.Empty, headerList, SetEndPoint("ClockOut"), string.Empty);
        }

        public Task<RequestResponse<List<StaffCashInLog>>> GetCashierInDetails()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<StaffCashInLog>>>(null, SetEndPoint("GetCashierInDetails"), string.Empty, headerList);
        }

        /// <summary>
        /// GetCashierInDetails expects a list of cash-in logs, while this method and
        /// GetTillStartDetails expect a single StaffCashInLog.
        /// </summary>
        public Task<RequestResponse<StaffCashInLog>> GetStaffCashierInDetails()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<StaffCashInLog>>(null, SetEndPoint("GetStaffCashierInDetails"), string.Empty, headerList);
        }

        public Task<RequestResponse<StaffCashInLog>> GetTillStartDetails()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<StaffCashInLog>>(null, SetEndPoint("GetTillStartDetails"), string.Empty, headerList);
        }

        /// <summary>
        /// Although the action changes state, it is sent as a GET with cashDrawerId,
        /// cashDrawerSyncId and amount as query parameters, their keys taken from nameof.
        /// </summary>
        public Task<RequestResponse<bool>> CashierIn(int cashDrawerId, string cashDrawerSyncId, decimal amount)
        {
            // The amount uses the invariant culture so the decimal separator stays a dot on any
            // machine: 12.5 is sent as "12.5", never as the "12,5" a German culture would produce.
            // cashDrawerId uses the plain int ToString.
            var param = new Dictionary<string, string>()
            {
                { nameof(cashDrawerId), cashDrawerId.ToString() },
                { nameof(cashDrawerSyncId), cashDrawerSyncId },
                { nameof(amount), amount.ToString(CultureInfo.InvariantCulture) }
            };
            headerList = accountService.GetHeaders();
            // The named headers argument skips the third parameter, which then takes its default,
            // rather than the string.Empty that the parameterless reads pass.
            return httpService.GetItemAsync<RequestResponse<bool>>(param, SetEndPoint("CashierIn"), headers: headerList);
        }

        public Task<RequestResponse<bool>> CashierOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            // Both amounts follow the same invariant-culture rule. cashShortReason is sent as
            // given, and a null reason goes into the dictionary without error.
            var param = new Dictionary<string, string>()
            {
                { nameof(cashInHand), cashInHand.ToString(CultureInfo.InvariantCulture) },
                { nameof(cashShortAmount), cashShortAmount.ToString(CultureInfo.InvariantCulture) },
                { nameof(cashShortReason), cashShortReason }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(param, SetEndPoint("CashierOut"), headers: headerList);
        }

        public Task<RequestResponse<StaffBankLog>> GetStaffBankInDetails()
        {
            headerList = accountService.GetHeaders();
            // Unlike the other reads here, fetching the bank-in details is a POST with an empty
            // string body.
            return httpService.PostItemAsync<RequestResponse<StaffBankLog>, string>(string.Empty, headerList, SetEndPoint("GetStaffBankInDetails"), string.Empty);
        }

        public Task<RequestResponse<bool>> StaffBankIn(int amountProvidedBy, decimal amount)
        {
            // amountProvidedBy is sent as an int; GetPovidedByText below turns such a value into a
            // label.
            var param = new Dictionary<string, string> {
                { nameof(amountProvidedBy), amountProvidedBy.ToString() },
                { nameof(amount), amount.ToString(CultureInfo.InvariantCulture) }
                };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(param, SetEndPoint("StaffBankIn"), headers: headerList);
        }

        public Task<RequestResponse<bool>> StaffBankOut(decimal cashInHand, decimal cashShortAmount, string cashShortReason)
        {
            // Uses the same three parameters and formatting as CashierOut, but targets the
            // StaffBankOut action.
            var param = new Dictionary<string, string>
            {
                { nameof(cashInHand), cashInHand.ToString(CultureInfo.InvariantCulture) },
                { nameof(cashShortAmount), cashShortAmount.ToString(CultureInfo.InvariantCulture) },
                { nameof(cashShortReason), cashShortReason }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(param, SetEndPoint("StaffBankOut"), headers: headerList);
        }

        /// <summary>
        /// Only 2 maps to "Store"; every other value, including 1, 0 or a negative number, yields
        /// "Own Cash".
        /// </summary>
        public string GetPovidedByText(int providedBy) => providedBy == 2 ? "Store" : "Own Cash";

        public Task<RequestResponse<bool>> CheckIsStoreOpen()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(null, SetEndPoint("CheckIsStoreOpen"), string.Empty, headerList);
        }

        /// <summary>
        /// GetSales, GetExpectedMoney and GetRoundOffStat each have a GetOtherCashier... twin that
        /// differs only in the action name. This client sends identical headers and no parameters
        /// for both.
        /// </summary>
        public Task<RequestResponse<List<SalesStat>>> GetSales()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<SalesStat>>>(null, SetEndPoint("GetSales"), string.Empty, headerList);
        }

        public Task<RequestResponse<List<SalesStat>>> GetExpectedMoney()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<SalesStat>>>(null, SetEndPoint("GetExpectedMoney"), string.Empty, headerList);
        }

        public Task<RequestResponse<List<SalesStat>>> GetOtherCashierSales()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<SalesStat>>>(null, SetEndPoint("GetOtherCashierSales"), string.Empty, headerList);
        }

        public Task<RequestResponse<List<SalesStat>>> GetOtherCashierExpectedMoney()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<SalesStat>>>(null, SetEndPoint("GetOtherCashierExpectedMoney"), string.Empty, headerList);
        }

        public Task<RequestResponse<List<RoundOffStat>>> GetRoundOffStat()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<RoundOffStat>>>(null, SetEndPoint("GetRoundOffStat"), string.Empty, headerList);
        }

        public Task<RequestResponse<List<RoundOffStat>>> GetOtherCashierRoundOffStat()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<RoundOffStat>>>(null, SetEndPoint("GetOtherCashierRoundOffStat"), string.Empty, headerList);
        }

        public Task<RequestResponse<bool>> CheckIsDayShiftOver()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<bool>>(null, SetEndPoint("CheckIsDayShiftOver"), string.Empty, headerList);
        }
    }
}
