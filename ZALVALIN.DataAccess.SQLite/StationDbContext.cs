/*
 * Maps Station records to a SQLite file named StationDb.db under Assets/data/database, found
 * relative to the build output, and applies the shared generic entity configuration to Station
 * when the model is built.
 */
using System;
using ZALVALIN.DataAccess.SQLite.Entities.Configuration;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.SQLite
{
    public class StationDbContext : DbContext
    {
        public virtual DbSet<Station> Stations { get; set; }
        public StationDbContext(DbContextOptions options) : base(options)
        {

        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var getPath = AppDomain.CurrentDomain.BaseDirectory;

            // Trims at the last "bin" so the database sits beside the project folder: a base
            // directory of C:\app\Proj\bin\Debug\net8.0\ becomes C:\app\Proj\, giving
            // C:\app\Proj\Assets\data\database\StationDb.db.
            if (getPath.Contains("bin"))
            {
                //get the position of the last index of string bin
                int lastIndex = getPath.LastIndexOf("bin");

                //remove bin from the string
                getPath = getPath.Substring(0, lastIndex);
            }

            optionsBuilder.UseSqlite($"Data Source={Path.Combine(getPath, "Assets", "data", "database", "StationDb.db")}").EnableSensitiveDataLogging(false);

            base.OnConfiguring(optionsBuilder);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new EntityConfiguration<Station>());

            base.OnModelCreating(modelBuilder);
        }

    }
}
