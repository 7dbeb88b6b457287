/*
 * Unit of work over a station database context that exposes one generic Station repository, built
 * from the inherited context and the injected mapper.
 */
using AutoMapper;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.GenericRepository;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces;

namespace ZALVALIN.DataAccess.SQLite.UnitOfWork
{
    public class UnitOfWorkStation : Domain.Common.UnitOfWork, IUnitOfWorkStation
    {
        private IGenericRepository<Station> _stationRepository;
        readonly IMapper mapper;
        public UnitOfWorkStation(StationDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }
        /// <summary>
        /// Built on first access and cached in the field, so later calls return the same repository
        /// instance.
        /// </summary>
        public IGenericRepository<Station> stationRepository => _stationRepository ?? (_stationRepository = new GenericRepository<Station>(context, mapper));
    }
}
