/*
 * Applies StoreDbContext's migrations to a freshly deleted database file, checks that the
 * migrations match the model, and round-trips one Store through UnitOfWorkDesktop.
 */
using Microsoft.EntityFrameworkCore;
using ZALVALIN.DataAccess.SQLite;
using ZALVALIN.DataAccess.SQLite.UnitOfWork;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Tests.Support;

namespace ZALVALIN.Tests.DataAccess
{
    public class StoreDbMigrationTests
    {
        [Fact]
        public async Task Migrate_makes_the_store_database_the_model_expects()
        {
            // StoreDbContext.OnConfiguring keeps StoreDb.db under ZALVALIN.Desktop.Api/Assets/data/database of the base directory.
            StationClients.DeleteStoreDatabase();
            // The options are empty, so the provider and file come from OnConfiguring.
            using var context = new StoreDbContext(new DbContextOptions<StoreDbContext>());

            context.Database.Migrate();

            // This is true when the model differs from the last migration's snapshot, which means
            // a migration is missing.
            Assert.False(context.Database.HasPendingModelChanges());
            var unitOfWork = new UnitOfWorkDesktop(context, null);
            await unitOfWork.storeRepository.Add(new Store { Id = 1, SyncId = "store-1", name = "Main Street", openTime = TimeSpan.FromHours(9), IsActive = true });
            Assert.Equal(1, await unitOfWork.Complete());
            // Clearing the tracker makes GetAll read the row back from the file.
            context.ChangeTracker.Clear();
            var store = Assert.Single(await unitOfWork.storeRepository.GetAll());
            Assert.Equal(("store-1", "Main Street", TimeSpan.FromHours(9)), (store.SyncId, store.name, store.openTime));
        }
    }
}
