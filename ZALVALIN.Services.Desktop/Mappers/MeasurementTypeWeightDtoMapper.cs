/*
 * Builds an AutoMapper configuration that maps a stored item weight option onto the shared
 * ItemSize model, so weight-based options are carried in the same shape as sizes. Map returns a
 * new configuration on each call. The constructor only forwards its dependencies to MapperService.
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
    public class MeasurementTypeWeightDtoMapper : MapperService, IMapperService
    {
        public MeasurementTypeWeightDtoMapper(
            IHelperService helperService,
            IOptions<AppSettings> appSettings
            ) : base(helperService, appSettings)
        { }

        public MapperConfiguration Map()
        {
            return new MapperConfiguration(cfg =>
                    cfg.CreateMap<ItemMeasurementTypeWeight, ItemSize>()
                          .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                          .ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.SyncId))
                          .ForMember(dest => dest.measurementId, opt => opt.MapFrom(src => src.weightId))
                          .ForMember(dest => dest.Name, opt => opt.MapFrom(src => string.Format("({0} {1})", src.weight, src.weightName)))
                          .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => src.weight))
                          .ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.unitPrice))
                          .ForMember(dest => dest.IsActive, opt => opt.MapFrom(src => src.IsActive)));
        }
    }
}
