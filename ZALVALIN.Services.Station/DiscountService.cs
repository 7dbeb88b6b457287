/*
 * Fetches order-level and item-level discounts from the Discount controller using the account
 * service's current headers, and splits a discount list by rate type. The fetch methods return
 * Entities.Desktop.Discount, while the split helpers take the Desktop.Models.Discount aliased as
 * Discount, so a fetched list cannot be passed to them as is.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Discount = ZALVALIN.Domain.Desktop.Models.Discount;
namespace ZALVALIN.Services.Station
{
    public class DiscountService : BaseHttpService, IDiscountService
    {
        private readonly IAccountService accountService;

        public DiscountService(IHttpClientService httpService, IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService) : base(httpService, appsettings, appSettingsOld, "Discount")
        {
            this.accountService = accountService;
        }

        public Task<RequestResponse<List<Domain.Common.Entities.Desktop.Discount>>> GetOrderDiscount()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<Domain.Common.Entities.Desktop.Discount>>>(null, SetEndPoint("GetOrderDiscount"), string.Empty, headerList);
        }
        public Task<RequestResponse<List<Domain.Common.Entities.Desktop.Discount>>> GetItemDiscount()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<Domain.Common.Entities.Desktop.Discount>>>(null, SetEndPoint("GetItemDiscount"), string.Empty, headerList);
        }

        public List<Discount> GetPercentageDiscount(List<Discount> listDiscount)
        {
            // Keeps only RateTypeId 1, sorted by Rate ascending: rates 10 and 5 come back as 5,
            // 10. A null list throws ArgumentNullException.
            return listDiscount.Where(x => x.RateTypeId == 1).OrderBy(x => x.Rate).ToList();
        }

        public List<Discount> GetAmountDiscount(List<Discount> listDiscount)
        {
            // Keeps only RateTypeId 2; a discount of any other type falls into neither list.
            return listDiscount.Where(x => x.RateTypeId == 2).OrderBy(x => x.Rate).ToList();
        }
    }
}
