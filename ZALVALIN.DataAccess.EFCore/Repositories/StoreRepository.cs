/*
 * Exposes GenericRepository<Store> behaviour as IStoreRepository, forwarding the injected
 * DbContext and AutoMapper mapper to the base class unchanged.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Web.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ZALVALIN.DataAccess.EFCore.Repositories
{
    public class StoreRepository : GenericRepository<Store>, IStoreRepository
    {
        public StoreRepository(DbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
