/*
 * Opens an async SQLite connection to a store database file in a folder under the application's
 * base directory, then reads whole tables of item groups and items. The constructor sets up the
 * connection, and both read methods use it.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using SQLite;

namespace ZALVALIN.DataAccess.SQLiteNet
{
    public interface ILocalDatabaseService
    {
        SQLiteAsyncConnection database { get; set; }
        Task<List<ItemGroup>> GetMenuGroup();
        Task<List<Item>> GetMenuItem();
    }

    public class LocaldatabaseService : ILocalDatabaseService
    {
        private string databaseName => $"StoreDb.db";
        public SQLiteAsyncConnection database { get; set; }
        private string baseDir = AppDomain.CurrentDomain.BaseDirectory;

        public LocaldatabaseService()
        {
            InitializeAsync();
        }

        private void InitializeAsync()
        {
            // Cuts the base directory back to the part before the first occurrence of the project
            // folder name, e.g. "C:/src/ZALVALIN.Desktop.Api/bin/" becomes "C:/src/".
            if (baseDir.Contains("ZALVALIN.Desktop.Api"))
            {
                int index = baseDir.IndexOf("ZALVALIN.Desktop.Api");
                baseDir = baseDir.Substring(0, index);
            }

            // DateTime values are stored as ticks.
            database = new SQLiteAsyncConnection(
            Path.Combine(baseDir, "ZALVALIN.Desktop.Api", "Assets", "data", "database", databaseName),
            storeDateTimeAsTicks: true);
        }

        public async Task<List<ItemGroup>> GetMenuGroup()
        {
            // Loads every row, with no filter or order.
            return await (database.Table<ItemGroup>().ToListAsync());
        }

        public async Task<List<Item>> GetMenuItem()
        {
            return await (database.Table<Item>().ToListAsync());
        }
    }
}
