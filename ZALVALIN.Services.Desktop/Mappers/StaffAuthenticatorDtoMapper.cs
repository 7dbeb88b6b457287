/*
 * Builds the AutoMapper configuration that turns a StaffAccess record into the
 * AuthenticateStaffResponseViewModel used after staff authentication, and maps objects with it
 * through the shared MapperService logic. Callers first get the configuration from Map, then pass
 * it with a source object to MapManual. Map is declared with new, so it is chosen only when called
 * through this class's own type.
 */
using AutoMapper;
using Microsoft.Extensions.Options;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Services.Common;

namespace ZALVALIN.Services.Desktop.Mappers
{
    public class StaffAuthenticatorDtoMapper : MapperService, IMapperService
    {
        public StaffAuthenticatorDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        /// <summary>
        /// Configure AutoMap
        /// </summary>
        public new MapperConfiguration Map()
        {            
            // Each call returns a fresh configuration holding only this one map, so no state is
            // kept between calls.
            return new MapperConfiguration(cfg =>
            {
                // Both id and accessId take the record's Id, and DisplayName joins the first and
                // last name with one space. Role comes from Level. LogInOn becomes an empty string
                // when the login time is null; otherwise it is written as day, abbreviated month,
                // year, hours and minutes in the current culture.
                cfg.CreateMap<StaffAccess, AuthenticateStaffResponseViewModel>()
                    .ForMember(dest => dest.id, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.syncId, opt => opt.MapFrom(src => src.SyncId))
                    .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.FirstName + " " + src.LastName))
                    .ForMember(dest => dest.ProfilePic, opt => opt.MapFrom(src => src.profilePic))
                    .ForMember(dest => dest.Role, opt => opt.MapFrom(src => src.Level))
                    .ForMember(dest => dest.accessId, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.Designation, opt => opt.MapFrom(src => src.Designation))
                    .ForMember(dest => dest.IsLogin, opt => opt.MapFrom(src => src.IsLogin))
                    .ForMember(dest => dest.LogInOn, opt => opt.MapFrom(src => src.LogInOn != null ? src.LogInOn.Value.ToString("dd/MMM/yyyy hh:mm") : ""))
                    .ForMember(dest => dest.LogInStationId, opt => opt.MapFrom(src => src.LogInStationId))
                    .ForMember(dest => dest.LogInStation, opt => opt.MapFrom(src => src.LogInStation.Name))
                ;
            });
        }

        /// <summary>
        /// Calls made through IMapperService land here and are forwarded unchanged to the base
        /// MapManual.
        /// </summary>
        TDest IMapperService.MapManual<TDest, TSource>(MapperConfiguration config, TSource source)
        {
            return base.MapManual<TDest, TSource>(config, source);
        }
    }
}
