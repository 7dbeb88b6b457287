/*
 * Checks that the cloud and store units of work persist through EF Core on SQLite. The first half
 * saves a linked user, store, module and access row through UnitOfWorkCloud and reads them back
 * through other repositories. An AdminBaseService subclass then resolves the store's connection
 * string through a DispatchProxy that answers IUserService calls. The second half saves and reads
 * rows through UnitOfWorkStore on that database. EveryRepositoryReads calls GetAll on each public
 * property of a unit of work by reflection.
 */
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using ZALVALIN.DataAccess.EFCore;
using ZALVALIN.DataAccess.EFCore.UnitOfWork;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Web.Interfaces.Services;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Services.Common;

namespace ZALVALIN.Tests.Cloud
{
    public class UnitOfWorkCloudStoreTests
    {
        [Fact]
        public async Task The_cloud_and_a_store_database_keep_what_their_units_of_work_save()
        {
            using var cloudContext = new CloudContext(new DbContextOptionsBuilder<CloudContext>().UseSqlite($"Data Source={Path.Combine(Path.GetTempPath(), "zalvalin-cloud.db")}").Options);
            cloudContext.Database.EnsureDeleted();
            cloudContext.Database.EnsureCreated();
            var cloud = new UnitOfWorkCloud(cloudContext, null);
            var owner = new User { Email = "owner@zalvalin.test", UserName = "owner@zalvalin.test" };
            var store = new Store { name = "Main Street", User = owner };
            await cloud.userRepository.Add(owner);
            await cloud.storeModuleRepository.Add(new StoreModule { Store = store, POSModule = new POSModule { name = "POS", isActive = true } });
            await cloud.userStoreAccessRepository.Add(new UserStoreAccess { User = owner, Store = store, createdByUser = owner });
            // The count is 5 rows: the owner, the store, the POS module, the store module and the
            // user store access, all reached through navigations.
            Assert.Equal(5, await cloud.Complete());
            // Clearing the tracker makes the reads below come from the database rather than from
            // tracked objects.
            cloudContext.ChangeTracker.Clear();

            var saved = await cloud.storeRepository.FirstOrDefault(s => s.User.Email == "owner@zalvalin.test");
            Assert.Equal(("Main Street", "POS"), (saved.name, (await cloud.posModuleRepository.Find()).Single().name));
            // StoreId was filled from the Store navigation at save time.
            Assert.Equal(saved.Id, (await cloud.storeModuleRepository.SingleOrDefault(m => m.POSModule.name == "POS")).StoreId);
            // createdBy was filled from the createdByUser navigation.
            Assert.Equal(owner.Id, (await cloud.userStoreAccessRepository.FirstOrDefault(a => a.storeId == saved.Id)).createdBy);
            await EveryRepositoryReads(cloud);

            // A cloud admin service opens the store's own database by the name the cloud's user service keeps for it.
            var dbConfig = new DbConfig();
            // After this call dbConfig.dbStoreConnectionString holds the connection string the
            // proxy built, and the next line opens that database.
            await new StoreAdminService(dbConfig).UseStore(saved.Id);
            using var storeContext = new StoreContext(new DbContextOptionsBuilder<StoreContext>().UseSqlite(dbConfig.dbStoreConnectionString).Options);
            storeContext.Database.EnsureDeleted();
            storeContext.Database.EnsureCreated();
            var storeUnit = new UnitOfWorkStore(storeContext, null);
            var cashier = new StoreStaffAccess { FirstName = "Ann", passCode = "1234", IsCashier = true };
            await storeUnit.storeItemGroupRepository.Add(new StoreItemGroup { name = "Pizzas", ItemGroupType = new ItemGroupType { name = "Food" } });
            await storeUnit.staffRepository.Add(cashier);
            await storeUnit.staffClockInLogRepository.Add(new StoreStaffClockInLog { StoreStaffAccess = cashier, ClockDate = DateTime.Today, InTime = TimeSpan.FromHours(9) });
            // The count is 4 rows: the item group, its new type, the cashier and the clock-in log.
            Assert.Equal(4, await storeUnit.Complete());
            storeContext.ChangeTracker.Clear();

            var group = (await storeUnit.storeItemGroupRepository.Find()).Single();
            // typeId was filled from the ItemGroupType navigation.
            Assert.Equal(("Pizzas", "Food"), (group.name, (await storeUnit.itemGroupTypeRepository.GetById(group.typeId)).name));
            var clockIn = await storeUnit.staffClockInLogRepository.SingleOrDefault(l => l.StoreStaffAccess.passCode == "1234");
            Assert.Equal((DateTime.Today, TimeSpan.FromHours(9)), (clockIn.ClockDate, clockIn.InTime));
            await EveryRepositoryReads(storeUnit);
        }

        // Each repository a unit of work hands out reads its table.
        static async Task EveryRepositoryReads(object unitOfWork)
        {
            // Every public property must be a repository with a parameterless GetAll that returns
            // a Task; a property of any other kind would throw here.
            foreach (var repository in unitOfWork.GetType().GetProperties().Select(p => p.GetValue(unitOfWork)))
                await (Task)repository.GetType().GetMethod("GetAll").Invoke(repository, null);
        }

        class StoreAdminService : AdminBaseService
        {
            /// <summary>
            /// The generated proxy implements IUserService and sends every call to
            /// StoreDatabases.Invoke; the other two base arguments are null.
            /// </summary>
            public StoreAdminService(IDbConfig dbConfig) : base(dbConfig, DispatchProxy.Create<IUserService, StoreDatabases>(), null, null) { }
            public Task UseStore(int storeId) => SetStoreDataBase(storeId);
        }

        // Stands in for the cloud's user service (not in this project): the two members AdminBaseService calls.
        public class StoreDatabases : DispatchProxy
        {
            /// <summary>
            /// Any method other than SetConnectionString gets a DataBaseDetails task. For store 1
            /// the name is "zalvalin-store-1", and if that name is passed back the data source
            /// becomes zalvalin-store-1.db in the temp directory.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) => method.Name == nameof(IUserService.SetConnectionString)
                ? $"Data Source={Path.Combine(Path.GetTempPath(), args[0] + ".db")}"
                : Task.FromResult(new DataBaseDetails { storeId = (int)args[0], DataBaseName = "zalvalin-store-" + args[0] });
        }
    }
}
