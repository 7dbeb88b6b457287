/*
 * Returns the discounts available at order level and at item level, scoped by the staff access id
 * taken from the inherited stationIdentity. Each action awaits the IDiscountService, reports
 * failure only when the result is null, and returns the inherited response with 200 OK.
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
using Discount = ZALVALIN.Domain.Common.Entities.Desktop.Discount;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DiscountController : BaseController
    {
        IDiscountService discountService;

        public DiscountController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, IDiscountService discountService) : base(helperService, mapper, context, appSettings)
        {
            this.discountService = discountService;
        }

        [HttpGet("GetOrderDiscount")]
        public async Task<IActionResult> GetOrderDiscount()
        {
            // The explicit cast turns stationIdentity.StaffAccessId into the int the service
            // expects, so the discounts listed depend on the calling station's staff access.
            var result = await discountService.GetOrderDiscount((int)stationIdentity.StaffAccessId);
            if (result != null)
                PrepareResopnse(result, true, "Order Level Discount Fetched Successfull");
            else
                PrepareResopnse<List<Discount>>(null, false, "Unable to fetch Order Level Discount");
            return Ok(response);
        }

        [HttpGet("GetItemDiscount")]
        public async Task<IActionResult> GetItemDiscount()
        {
            var result = await discountService.GetItemDiscount((int)stationIdentity.StaffAccessId);
            if (result != null)
                PrepareResopnse(result, true, "Item Level Discount Fetched Successfull");
            else
                PrepareResopnse<List<Discount>>(null, false, "Unable to fetch Item Level Discount");
            return Ok(response);
        }

    }
}
