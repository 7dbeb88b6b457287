/*
 * Builds an AutoMapper configuration that turns a Pizza row into an ItemSize. The identity and
 * name come from the pizza's PizzaSize, while the price and flags come from the pizza itself. Each
 * Map call returns a new configuration, which callers hand to MapManual along with the source.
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
    public class PizzaSizeDtoMapper : MapperService, IMapperService
    {
        public PizzaSizeDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        #endregion Public Instance Constructors

        #region Public Instance Members

        /// <summary>
        /// Hides the base Map through new, so only references typed as this class get this mapping.
        /// </summary>
        public new MapperConfiguration Map()
        {
            return new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<Pizza, ItemSize>()
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.PizzaSizeId))
                    .ForMember(dest => dest.SyncId, opt => opt.MapFrom(src => src.PizzaSizeSyncId))
                    .ForMember(dest => dest.measurementId, opt => opt.MapFrom(src => src.PizzaSizeSyncId))
                    .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.PizzaSize.Name))
                    .ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.BasePrice))
                    .ForMember(dest => dest.IsCustomizable, opt => opt.MapFrom(src => src.IsCustomizable))
                    .ForMember(dest => dest.IsActive, opt => opt.MapFrom(src => src.IsActive))
                    .ForMember(dest => dest.IsPizzaSizeActive, opt => opt.MapFrom(src => src.PizzaSize.IsActive))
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
