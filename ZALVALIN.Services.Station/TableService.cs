/*
 * Fetches table groups and tables from the remote "Table" endpoints through the shared HTTP
 * client. Each method refreshes the inherited headerList from the account service right before its
 * GET. It then returns the client's task unawaited, so the caller receives the RequestResponse as
 * delivered. Only GetTableByGroup sends a parameter.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;

namespace ZALVALIN.Services.Station
{
    public class TableService : BaseHttpService, ITableService
    {
        readonly IAccountService accountService;
        public TableService(IHttpClientService httpService,
             IOptionsMonitor<AppSettings> appsettings, IOptions<AppSettings> appSettingsOld, IAccountService accountService)
             : base(httpService, appsettings, appSettingsOld, "Table")
        {
            this.accountService = accountService;
        }

        public Task<RequestResponse<List<TableGroup>>> GetGroups()
        {
            headerList = accountService.GetHeaders();
            // The fully qualified TableGroup names the same Domain.Desktop.Models type as the
            // method's return type.
            return httpService.GetItemAsync<RequestResponse<List<Domain.Desktop.Models.TableGroup>>>(null, SetEndPoint("GetGroups"), "", headerList);
        }

        public Task<RequestResponse<List<Table>>> GetAllTables()
        {
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<Table>>>(null, SetEndPoint("GetAllTables"), "", headerList);
        }

        public Task<RequestResponse<List<Table>>> GetTableByGroup(int groupId)
        {
            // groupId goes out as the "groupId" query parameter in string form, so groupId 4 is
            // sent as "4".
            Dictionary<string, string> parameters = new()
            {
                { "groupId", groupId.ToString() }
            };
            headerList = accountService.GetHeaders();
            return httpService.GetItemAsync<RequestResponse<List<Table>>>(parameters, SetEndPoint("GetTableByGroup"), "", headerList);
        }
    }
}
