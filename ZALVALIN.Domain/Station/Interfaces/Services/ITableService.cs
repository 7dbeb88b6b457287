/*
 * Fetches dine-in table groups, all tables, or the tables in one group by group id.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Station.Interfaces.Services
{
    public interface ITableService
    {
        Task<RequestResponse<List<TableGroup>>> GetGroups();
        Task<RequestResponse<List<Table>>> GetAllTables();
        Task<RequestResponse<List<Table>>> GetTableByGroup(int groupId);
    }
}
