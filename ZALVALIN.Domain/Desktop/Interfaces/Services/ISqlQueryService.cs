/*
 * Declares one lookup that returns a SQL query string for a SqlQueryType.
 */
namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ISqlQueryService
    {
        string GetQuery(SqlQueryType queryType);
    }
}
