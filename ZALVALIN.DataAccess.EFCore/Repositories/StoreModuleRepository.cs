/*
 * Exposes GenericRepository<StoreModule> behaviour as IStoreModuleRepository, passing the injected
 * DbContext and AutoMapper mapper unchanged to the base class.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Web.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.EFCore.Repositories
{
    public class StoreModuleRepository : GenericRepository<StoreModule>, IStoreModuleRepository
    {
        public StoreModuleRepository(DbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
