/*
 * Serves dine-in table data under api/Table: every table group, every table, and the tables of one
 * group, each fetched from its service and wrapped in the inherited response with a success or
 * failure message. A null service result is the only failure case, and it still returns 200 OK
 * with status false and null data.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TableController : BaseController
    {

        /// <summary>
        /// Supplies the group list for GetGroups.
        /// </summary>
        private readonly ITableGroupService tableGroupService;
        /// <summary>
        /// Supplies table lists, both unfiltered and filtered by group.
        /// </summary>
        private readonly ITableService tableService;

        public TableController(IHelperService helperService, IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings, ITableGroupService tableGroupService,ITableService tableService)
                                    : base(helperService, mapper, context, appSettings)
        {

            this.tableGroupService = tableGroupService;
            this.tableService = tableService;
        }

        [HttpGet("GetGroups")]
        public async Task<IActionResult> GetGroups()
        {
            // An empty list is non-null and so counts as success.
            var data = await tableGroupService.GetAll();
            if (data != null)
            {
                this.PrepareResopnse<List<TableGroup>>(data, true, "Dine In Tables Group fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<List<TableGroup>>(data, false, "Unable to fetch Dine In Tables Group");
            }
            return Ok(response);
        }

        [HttpGet("GetAllTables")]
        public async Task<IActionResult> GetAllTables()
        {
            var data = await tableService.GetAllTables();
            if (data != null)
            {
                this.PrepareResopnse<List<Table>>(data, true, "All Dine In Tables fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<List<Table>>(data, false, "Unable to fetch All Dine In Tables");
            }
            return Ok(response);
        }


        [HttpGet("GetTableByGroup")]
        public async Task<IActionResult> GetTableByGroup(int groupId)
        {
            // groupId comes from the query string; when it is absent, model binding gives 0, which
            // is passed to the service unchanged.
            var data = await tableService.GetTableByGroup(groupId);
            if (data != null)
            {
                this.PrepareResopnse<List<Table>>(data, true, "Dine In Tables by Group fetched Successfully");
            }
            else
            {
                this.PrepareResopnse<List<Table>>(data, false, "Unable to fetch Dine In Tables by Group");
            }
            return Ok(response);
        }
       }
}
