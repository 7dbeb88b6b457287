/*
 * Builds a StationDbContext for EF Core design-time tools such as migrations, resolving the
 * database path by the same rule as StationDbContext.OnConfiguring.
 */
using System;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.SQLite
{
    public class StationDbContextFactory : IDesignTimeDbContextFactory<StationDbContext>
    {
        public StationDbContext CreateDbContext(string[] args)
        {
            var getPath = AppDomain.CurrentDomain.BaseDirectory;

            // Without "bin" in the base directory the path is left as it is, so the file is sought
            // under an Assets folder directly inside the base directory.
            if (getPath.Contains("bin"))
            {
                //get the position of the last index of string bin
                int lastIndex = getPath.LastIndexOf("bin");

                //remove bin from the string
                getPath = getPath.Substring(0, lastIndex);
            }

            var optionsBuilder = new DbContextOptionsBuilder<StationDbContext>();
            optionsBuilder.UseSqlite($"Data Source={Path.Combine(getPath, "Assets", "data", "database", "StationDb.db")}").EnableSensitiveDataLogging(false);
            // EF Core still calls the context's OnConfiguring on this instance, and that method
            // sets the SQLite source again on the options it receives.
            return new StationDbContext(optionsBuilder.Options);
        }
    }
}
