/*
 * Narrows the unit of work to station records alone by adding a single Station repository to
 * IUnitOfWork.
 */
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Desktop.Interfaces
{
    public interface IUnitOfWorkStation: IUnitOfWork
    {
        IGenericRepository<Common.Entities.Desktop.Station> stationRepository { get; }
    }
}
