/*
 * Builds an AutoMapper configuration from Item to MenuItem and pulls the group name and colour
 * from the related ItemGroup. Members that are not listed are matched by name.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
using AutoMapper;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Services.Desktop.Mappers;

public class MenuItemDtoMapper : MapperService, IMapperService
{
    public MenuItemDtoMapper(IHelperService helperService,
        IOptions<AppSettings> appSettings) : base(helperService, appSettings)
    {
    }

    public MapperConfiguration Map()
    {
        return new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<Item, MenuItem>()
                .ForMember(dest => dest.GroupName, opt => opt.MapFrom(src => src.ItemGroup.name))
                .ForMember(dest => dest.BackColor, opt => opt.MapFrom(src => src.ItemGroup.itemsBackground))
                .ForMember(dest => dest.Icon, opt => opt.MapFrom(src => src.ImagePath))
                .ForMember(dest => dest.itemType, opt => opt.MapFrom(src => src.typeId))
                .ForMember(dest => dest.measurementType, opt => opt.MapFrom(src => src.measurementTypeId))
                .ForMember(dest => dest.isSelected, opt => opt.MapFrom(src => false));
        });
    }
}
