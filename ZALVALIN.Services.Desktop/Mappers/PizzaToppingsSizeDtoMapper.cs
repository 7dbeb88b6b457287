/*
 * Builds an AutoMapper configuration that turns a ToppingsSize into an ItemSize, copying Id,
 * SyncId and Name and leaving price and customizability unset. MapManual, reached through
 * IMapperService, runs a mapping with that configuration.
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
    public class PizzaToppingsSizeDtoMapper : MapperService, IMapperService
    {
        public PizzaToppingsSizeDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        #endregion Public Instance Constructors

        #region Public Instance Members

        public new MapperConfiguration Map()
        {
            return new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<ToppingsSize, ItemSize>()
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.SyncId))
                    .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                    .ForMember(dest => dest.UnitPrice, opt => opt.Ignore())
                    .ForMember(dest => dest.IsCustomizable, opt => opt.Ignore())
                ;
            });

        }

        T IMapperService.MapManual<T, TSource>(MapperConfiguration config, TSource source)
        {
            return MapManual<T, TSource>(config, source);
        }
        #endregion Public Instance Members
    }
}
