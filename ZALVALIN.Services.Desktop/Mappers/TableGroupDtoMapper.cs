/*
 * Builds the AutoMapper configuration that converts a DineInTableGroup entity into a TableGroup
 * model, and maps with it through the base MapperService. Map creates a fresh configuration on
 * each call, and MapManual takes that configuration plus a source object.
 */
using AutoMapper;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;

using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Services.Common;

namespace ZALVALIN.Services.Desktop.Mappers
{
    public class TableGroupDtoMapper : MapperService, IMapperService
    {
        public TableGroupDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        /// <summary>
        /// Configure AutoMap
        /// </summary>
        public new MapperConfiguration Map()
        {
            return new MapperConfiguration(cfg =>
            {
                // Name comes from the entity's lowercase name property. IsSelected is set to
                // false, so every mapped group starts unselected.
                cfg.CreateMap<DineInTableGroup, TableGroup>()
                   .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.SyncId))
                   .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.name))
                   .ForMember(dest => dest.IsSelected, opt => opt.MapFrom(src => false))
                ;
            });
        }

        /// <summary>
        /// This explicit interface member forwards to the base MapManual unchanged.
        /// </summary>
        TDest IMapperService.MapManual<TDest, TSource>(MapperConfiguration config, TSource source)
        {
            return base.MapManual<TDest, TSource>(config, source);
        }
    }
}
