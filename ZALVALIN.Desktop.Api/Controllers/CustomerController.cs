/*
 * Serves customer lookups and one update over HTTP under api/Customer, passing each query value
 * straight to the injected ICustomerInfoService. Each read action awaits one service call and
 * treats a null result as failure and anything else as success. It then hands data, flag and
 * message to the inherited PrepareResopnse and returns the inherited response with 200 OK. Actions
 * ending in Cloud find the customer by store, identity and phone strings instead of a numeric id.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using CustomerInfo = ZALVALIN.Domain.Desktop.Models.CustomerInfo;

namespace ZALVALIN.Desktop.Api.Controllers
{
    /// <summary>
    /// The [controller] token becomes the class name without its Controller suffix, so GetBasicInfo
    /// is reached at api/Customer/GetBasicInfo?phone=...
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class CustomerController : BaseController
    {
        readonly ICustomerInfoService customerService;
        public CustomerController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, ICustomerInfoService customerService) : base(helperService, mapper, context, appSettings)
        {
            this.customerService = customerService;
        }

        [HttpGet("GetBasicInfo")]
        public async Task<IActionResult> GetBasicInfo(string phone)
        {
            // Only null counts as failure: any non-null value from the service, even an empty one,
            // is reported with success true.
            var data = await customerService.GetBasicInfo(phone);
            if (data != null)
                PrepareResopnse(data, true, "Customer Basic Info fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Basic Info");
            // The outcome travels only in the body's flag and message; the HTTP status is 200 in
            // both branches.
            return Ok(response);
        }

        [HttpGet("GetBasicInfoCloud")]
        public async Task<IActionResult> GetBasicInfoCloud(string storeId, string identity, string phone)
        {
            var data = await customerService.GetBasicInfoCloud(storeId, identity, phone);
            if (data != null)
                PrepareResopnse(data, true, "Customer Basic Info fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Basic Info");
            return Ok(response);
        }

        [HttpGet("GetDeliveryAddress")]
        public async Task<IActionResult> GetDeliveryAddress(int customerId)
        {
            // customerId binds from the query string, and a request that omits it binds 0, so the
            // service is called with 0 rather than the request being rejected.
            var data = await customerService.GetDeliveryAddress(customerId);
            if (data != null)
                PrepareResopnse(data, true, "Customer Delivery Addresses fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Delivery Addresses");
            return Ok(response);
        }

        [HttpGet("GetHistoricInfo")]
        public async Task<IActionResult> GetHistoricInfo(int customerId)
        {
            var data = await customerService.GetHistoricInfo(customerId);
            if (data != null)
                PrepareResopnse(data, true, "Customer Historical Information fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Historical Information");
            return Ok(response);
        }

        [HttpGet("GetHistoricInfoCloud")]
        public async Task<IActionResult> GetHistoricInfoCloud(string storeId, string identity, string phone)
        {
            // Same null-means-failure rule as GetHistoricInfo; only the way the customer is
            // identified differs.
            var data = await customerService.GetHistoricInfoCloud(storeId, identity, phone);
            if (data != null)
                PrepareResopnse(data, true, "Customer Historical Information fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Historical Information");
            return Ok(response);
        }

        [HttpPost("UpdateBasicInfo")]
        public async Task<IActionResult> UpdateBasicInfo(CustomerInfo basicInfo)
        {
            // Under [ApiController] the complex CustomerInfo parameter is read from the request
            // body. No result from the service call is checked, so the reply always echoes the
            // submitted object with success true, and a failure in the service reaches the caller
            // only as an exception from this await.
            await customerService.UpdateBasicInfo(basicInfo);
            PrepareResopnse(basicInfo, true, "Customer Basic Information Updated Successfully");
            return Ok(response);
        }

        [HttpGet("GetTopOrders")]
        public async Task<IActionResult> GetTopOrders(int customerId)
        {
            var data = await customerService.GetTopOrders(customerId);
            if (data != null)
                PrepareResopnse(data, true, "Customer Top Orders fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Top Orderss");
            return Ok(response);
        }

        [HttpGet("GetTopOrdersCloud")]
        public async Task<IActionResult> GetTopOrdersCloud(string storeId, string identity, string phone)
        {
            // The store, identity and phone strings are forwarded unchanged; this controller does
            // not check whether they are empty or null.
            var data = await customerService.GetTopOrdersCloud(storeId, identity, phone);
            if (data != null)
                PrepareResopnse(data, true, "Customer Top Orders fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Customer Top Orderss");
            return Ok(response);
        }

        [HttpGet("GetOrderCustomerInfo")]
        public async Task<IActionResult> GetOrderCustomerInfo(int orderId)
        {
            // Keyed by order, not customer: this returns the customer details linked to the given
            // orderId.
            var data = await customerService.GetOrderCustomerInfo(orderId);
            if (data != null)
                PrepareResopnse(data, true, "Order Customer Info fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Order Customer Info");
            return Ok(response);
        }
    }
}
