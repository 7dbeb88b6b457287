/*
 * Builds an AutoMapper configuration that turns an Order into OrderLockDetails, with the lock time
 * and lock type rendered as text. Callers take the configuration from Map and pass it, with a
 * source, to MapManual.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Desktop.Mappers
{
    #region Public Instance Constructors
    public class OrderLockDetailsDtoMapper : MapperService, IMapperService
    {
        public OrderLockDetailsDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        #endregion Public Instance Constructors

        #region Public Instance Members

        /// <summary>
        /// The new modifier hides the base Map, so this version is reached only through a reference
        /// typed as this class.
        /// </summary>
        public new MapperConfiguration Map()
        {
            return new MapperConfiguration(ConfigureOrderLockDetails);

        }


        /// <summary>
        /// Reachable only through IMapperService; it forwards to the inherited MapManual.
        /// </summary>
        T IMapperService.MapManual<T, TSource>(MapperConfiguration config, TSource source)
        {
            return MapManual<T, TSource>(config, source);
        }

        private void ConfigureOrderLockDetails(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<Order, OrderLockDetails>()
                    .ForMember(dest => dest.IsLocked, opt => opt.MapFrom(src => src.IsLocked))
                    .ForMember(dest => dest.LockedOn, opt => opt.MapFrom(src => src.LockedOn != null ? src.LockedOn.Value.ToString("dd/MMM/yyyy hh:mm") : ""))
                    .ForMember(dest => dest.LockTypeId, opt => opt.MapFrom(src => src.LockTypeId))
                    .ForMember(dest => dest.LockType, opt => opt.MapFrom(src => src.LockTypeId != null ? helperService.GetLockTypeName(helperService.GetLockType(src.LockTypeId.Value)) : ""))
                    .ForMember(dest => dest.LockedByStaffId, opt => opt.MapFrom(src => src.LockedByStaffId))
                    .ForMember(dest => dest.LockedByStaff, opt => opt.MapFrom(src => $"{src.LockedByStaff.FirstName} {src.LockedByStaff.LastName}"))
                    .ForMember(dest => dest.LockedOnStationId, opt => opt.MapFrom(src => src.LockedOnStationId))
                    .ForMember(dest => dest.LockedOnStation, opt => opt.MapFrom(src => src.LockedOnStation.Name));
        }

        #endregion Public Instance Members
    }
}
