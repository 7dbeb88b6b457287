/*
 * Holds the helper service and app settings for derived mappers, and maps objects with a
 * configuration the caller supplies.
 */
using AutoMapper;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.Services.Desktop.Mappers
{
    /// <summary>
    /// Base of the Dto mappers: each mapper gives its own Map() configuration
    /// </summary>
    public class MapperService : IMapperService
    {
        protected readonly IHelperService helperService;
        protected readonly AppSettings appSettings;

        public MapperService(IHelperService helperService, IOptions<AppSettings> appSettings)
        {
            this.helperService = helperService;
            this.appSettings = appSettings.Value;
        }

        public MapperConfiguration Map()
        {
            // This base configuration registers no maps.
            return new MapperConfiguration(cfg => { });
        }

        public TDest MapManual<TDest, TSource>(MapperConfiguration config, TSource source)
        {
            // A new mapper is built from config on every call, and AutoMapper picks the map from
            // the runtime type of source.
            IMapper mapper = config.CreateMapper();
            return mapper.Map<TDest>(source);
        }
    }
}
