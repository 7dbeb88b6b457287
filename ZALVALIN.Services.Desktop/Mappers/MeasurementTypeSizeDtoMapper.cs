/*
 * Builds an AutoMapper configuration that turns an ItemMeasurementTypeSize into an ItemSize,
 * flattening the three dimensions and their unit names into one Name string. Map returns a new
 * MapperConfiguration on each call.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using AutoMapper;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Desktop.Mappers;

public class MeasurementTypeSizeDtoMapper : MapperService, IMapperService
{
    public MeasurementTypeSizeDtoMapper(IHelperService helperService,
        IOptions<AppSettings> appSettings) : base(helperService, appSettings)
    {
    }

    public MapperConfiguration Map()
    {
        return new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<ItemMeasurementTypeSize, ItemSize>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.SyncId))
                .ForMember(dest => dest.measurementId, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src =>
                    string.Format("({0} {1} x {2} {3} x {4} {5} (HxWxD))", new object[] { src.height, src.heightSizeName, src.width,
                    src.widthSizeName, src.depth, src.depthSizeName })))
                .ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.unitPrice))
                .ForMember(dest => dest.IsActive, opt => opt.MapFrom(src => src.IsActive));
        });
    }
}
