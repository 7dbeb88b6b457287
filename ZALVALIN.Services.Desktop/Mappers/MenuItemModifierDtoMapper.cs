/*
 * Flattens a menu item modifier choice into a single Modifier record, using an AutoMapper
 * configuration that Map builds and returns. The record copies the parent modifier's identity,
 * type and selection limits alongside the choice's own id, sync id, name and price. Callers create
 * a mapper from the returned configuration.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;
namespace ZALVALIN.Services.Desktop.Mappers
{
    public class MenuItemModifierDtoMapper : MapperService, IMapperService
    {
        public MenuItemModifierDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }
        public MapperConfiguration Map()
        {
            // Modifier-level fields come from the ItemModifier reference and choice-level fields
            // come from the choice itself, so each Modifier built from a choice repeats its
            // parent's Id, Name and limits. minSelectionRequired lands in Required, and
            // maxSelectionRequired lands in MaxCan.
            var config = new MapperConfiguration(cfg =>
                                   cfg.CreateMap<ItemModifierChoice, Modifier>().
                                   ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ItemModifier.Id)).
                                   ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ItemModifier.name)).
                                   ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.ItemModifier.SyncId)).
                                   ForMember(dest => dest.TypeId, opt => opt.MapFrom(src => src.ItemModifier.modifierTypeId)).
                                   ForMember(dest => dest.Required, opt => opt.MapFrom(src => src.ItemModifier.minSelectionRequired)).
                                   ForMember(dest => dest.MaxCan, opt => opt.MapFrom(src => src.ItemModifier.maxSelectionRequired)).
                                   ForMember(dest => dest.ChoiceId, opt => opt.MapFrom(src => src.Id)).
                                   ForMember(dest => dest.ChoiceSyncId, opt => opt.MapFrom(src => src.SyncId)).
                                   ForMember(dest => dest.ChoiceName, opt => opt.MapFrom(src => src.name)).
                                   ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.price))
                        );
            // Each call builds a new configuration, and nothing is cached here.
            return config;
        }
    }
}
