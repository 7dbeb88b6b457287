using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.ViewModels;

namespace ZALVALIN.Desktop.Api.HostBuilders
{
    /// <summary>
    /// The maps of the mapper AddAppServices registers, for the repositories' projections that use it
    /// </summary>
    public class DesktopMappingProfile : Profile
    {
        /// <summary>
        /// Same-type maps let AutoMapper copy Store and Station values onto other instances of the
        /// same type.
        /// </summary>
        public DesktopMappingProfile()
        {
            CreateMap<Store, Store>();
            CreateMap<Station, Station>();
            CreateMap<Store, StoreAdditionalInfoViewModel>();
        }
    }
}
