/*
 * Builds a StoreDbContext for EF Core design-time tools such as migrations, locating StoreDb.db by
 * the same ZALVALIN.Desktop.Api folder rule as StoreDbContext.OnConfiguring.
 */
using System;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.SQLite
{
    public class StoreDbContextFactory : IDesignTimeDbContextFactory<StoreDbContext>
    {
        public StoreDbContext CreateDbContext(string[] args)
        {
            var getPath = AppDomain.CurrentDomain.BaseDirectory;

            // When the tools run from a base directory that lacks that folder name, the name is
            // appended rather than cut at, so the file is expected in a ZALVALIN.Desktop.Api
            // subfolder of the base directory.
            if (getPath.Contains("ZALVALIN.Desktop.Api"))
            {
                //get the position of the project folder name
                int lastIndex = getPath.IndexOf("ZALVALIN.Desktop.Api");

                //cut the path off before the project folder
                getPath = getPath.Substring(0, lastIndex);
            }

            var optionsBuilder = new DbContextOptionsBuilder<StoreDbContext>();
            optionsBuilder.UseSqlite($"Data Source={Path.Combine(getPath, "ZALVALIN.Desktop.Api", "Assets", "data", "database", "StoreDb.db")}").EnableSensitiveDataLogging(false);
            return new StoreDbContext(optionsBuilder.Options);
        }
    }
}
