/*
 * Contract that exposes the store database connection string as a settable property.
 */
namespace ZALVALIN.Domain.Common.Interfaces
{
    public interface IDbConfig
    {
        string dbStoreConnectionString { get; set; }
    }
}
