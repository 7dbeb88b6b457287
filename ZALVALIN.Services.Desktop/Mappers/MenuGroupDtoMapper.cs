/*
 * Builds an AutoMapper configuration from ItemGroup to MenuGroup. Only three members are set
 * explicitly, and AutoMapper fills the rest by matching member names.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using AutoMapper;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Desktop.Mappers;

public class MenuGroupDtoMapper : MapperService, IMapperService
{
    public MenuGroupDtoMapper(IHelperService helperService,
        IOptions<AppSettings> appSettings) : base(helperService, appSettings)
    {
    }

    public MapperConfiguration Map()
    {
        return new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<ItemGroup, MenuGroup>()
                .ForMember(dest => dest.Image, opt => opt.MapFrom(src => src.ImagePath))
                .ForMember(dest => dest.BorderColor, opt => opt.MapFrom(src => src.itemsBackground))
                .ForMember(dest => dest.IsSelected, opt => opt.MapFrom(src => false));
        });
    }
}
