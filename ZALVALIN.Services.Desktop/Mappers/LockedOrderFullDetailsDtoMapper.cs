/*
 * Builds an AutoMapper configuration that flattens an Order entity into a LockedOrderFullDetails
 * model, turning lock and order-type codes into display names through the helper service and
 * formatting dates as text. Map returns a new configuration on each call. The constructor only
 * forwards its dependencies to MapperService.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using Microsoft.Extensions.Options;


namespace ZALVALIN.Services.Desktop.Mappers
{
    public class LockedOrderFullDetailsDtoMapper : MapperService, IMapperService
    {
        public LockedOrderFullDetailsDtoMapper(
            IHelperService helperService,
            IOptions<AppSettings> appSettings
            ) : base(helperService, appSettings)
        { }

        public MapperConfiguration Map()
        {
            return new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Order, LockedOrderFullDetails>()
                    .ForMember(dest => dest.OrderId, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.OrderNo, opt => opt.MapFrom(src => src.OrderNo))
                    .ForMember(dest => dest.OrderTypeName, opt => opt.MapFrom(src => helperService.GetOrderTypeName(helperService.GetOrderType(src.OrderType))))
                    .ForMember(dest => dest.OrderDate, opt => opt.MapFrom(src => src.OrderDate.ToString("dd/MMM/yyyy hh:mm")))
                    .ForMember(dest => dest.IsLocked, opt => opt.MapFrom(src => src.IsLocked))
                    .ForMember(dest => dest.LockedOn, opt => opt.MapFrom(src => src.LockedOn != null ? src.LockedOn.Value.ToString("dd/MMM/yyyy hh:mm") : ""))
                    .ForMember(dest => dest.LockTypeId, opt => opt.MapFrom(src => src.LockTypeId))
                    .ForMember(dest => dest.LockType, opt => opt.MapFrom(src => src.LockTypeId != null ? helperService.GetLockTypeName(helperService.GetLockType(src.LockTypeId.Value)) : ""))
                    .ForMember(dest => dest.LockedByStaffId, opt => opt.MapFrom(src => src.LockedByStaffId))
                    .ForMember(dest => dest.LockedByStaff, opt => opt.MapFrom(src => string.Format("{0} {1}", src.LockedByStaff.FirstName, src.LockedByStaff.LastName)))
                    .ForMember(dest => dest.LockedOnStationId, opt => opt.MapFrom(src => src.LockedOnStationId))
                    .ForMember(dest => dest.LockedOnStation, opt => opt.MapFrom(src => src.LockedOnStation.Name));

            });
        }
    }
}
