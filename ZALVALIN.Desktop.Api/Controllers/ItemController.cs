/*
 * Serves item size and unit price lookups under api/Item, both backed by a single IItemService
 * chosen at construction. A resolver delegate picks that service by item type, and this controller
 * always asks for the Individual implementation. GetSize treats a null result as failure, while
 * GetUnitPrice always reports success.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ItemController : BaseController
    {
        private readonly IItemService itemService;
        public ItemController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, Func<enumItemType, IItemService> itemServiceResolver) : base(helperService, mapper, context, appSettings)
        {
            // Resolved once in the constructor, so every action on this instance uses the
            // Individual implementation and never another item type.
            this.itemService = itemServiceResolver(enumItemType.Individual);
        }

        [HttpGet("GetSize")]
        public async Task<IActionResult> GetSize(int itemId, enumMeasurementType measurementType)
        {
            var data = await itemService.GetSize(itemId, measurementType);
            if (data != null)
                PrepareResopnse(data, true, "Item Sizes fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Item Sizes");
            return Ok(response);
        }

        [HttpGet("GetUnitPrice")]
        public async Task<IActionResult> GetUnitPrice(int itemId, enumMeasurementType measurementType, int? sizeId)
        {
            // sizeId is nullable, so callers may leave it off the query string. Whatever the
            // service returns, null included, is reported with success true because there is no
            // null check here.
            var data = await itemService.GetUnitPrice(itemId, measurementType, sizeId);
            PrepareResopnse(data, true, "Item Unit Price fetched Successfully");
            return Ok(response);
        }
    }
}
