using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// The store database of the current request, set by AdminBaseService
    /// </summary>
    public class DbConfig : IDbConfig
    {
        /// <summary>
        /// Connection string of the store database for the current request. It stays null until it
        /// is assigned.
        /// </summary>
        public string dbStoreConnectionString { get; set; }
    }
}
