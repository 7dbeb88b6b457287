/*
 * Repository for StoreStaffClockInLog entities, with no members beyond IGenericRepository.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Web.Interfaces
{
    public interface IStaffClockInLogRepository : IGenericRepository<StoreStaffClockInLog>
    {
    }
}
