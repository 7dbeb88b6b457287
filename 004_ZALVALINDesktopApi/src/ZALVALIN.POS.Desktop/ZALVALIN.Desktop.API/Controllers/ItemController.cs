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
        private readonly ITableGroupService tableGroupService;
        private readonly ITableService tableService;
        public ItemController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, ITableGroupService tableGroupService, ITableService tableService) : base(helperService, mapper, context, appSettings)
        {
            this.tableGroupService = tableGroupService;
            this.tableService = tableService;
        }

        [HttpGet("GetSize")]
        public async Task<IActionResult> GetSize(string itemId, enumMeasurementType measurementType)
        {
            var data = await tableGroupService.GetAll();
            if (data != null)
                PrepareResopnse(data, true, "Dine In Tables Group fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch Dine In Tables Group");
            return Ok(response);
        }

        [HttpGet("GetUnitPrice")]
        public async Task<IActionResult> GetUnitPrice(string itemId, enumMeasurementType measurementType, string sizeId)
        {
            var data = await tableService.GetAllTables();
            if (data != null)
                PrepareResopnse(data, true, "All Dine In Tables fetched Successfully");
            else
                PrepareResopnse(data, false, "Unable to fetch All Dine In Tables");
            return Ok(response);
        }
    }
}
