/*
 * Builds the AutoMapper configuration that projects a StaffAccess record into a StaffUserViewModel
 * showing staff login details, then maps objects with it through the base MapperService. Map
 * supplies the configuration, and MapManual applies it to a source object.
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
    public class StaffLoginDetailsDtoMapper : MapperService, IMapperService
    {
        public StaffLoginDetailsDtoMapper(IHelperService helperService, IOptions<AppSettings> appSettings) : base(helperService, appSettings)
        {
        }

        /// <summary>
        /// Configure AutoMap
        /// </summary>
        public new MapperConfiguration Map()
        {

            // The Photo mapping below captures this local, so its value when Map runs is combined
            // with each record's profilePic.
            string imagesFolder = string.Empty;
            return new MapperConfiguration(cfg =>
            {
                // LogInOn is an empty string when null and is otherwise formatted as
                // day/month/year with hours and minutes. LogInStation takes the Name of the linked
                // station.
                cfg.CreateMap<StaffAccess, StaffUserViewModel>()
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.FirstName))
                    .ForMember(dest => dest.Photo, opt => opt.MapFrom(src => System.IO.Path.Combine(imagesFolder, src.profilePic)))
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                    .ForMember(dest => dest.IsLogin, opt => opt.MapFrom(src => src.IsLogin))
                    .ForMember(dest => dest.LogInOn, opt => opt.MapFrom(src => src.LogInOn != null ? src.LogInOn.Value.ToString("dd/MMM/yyyy hh:mm") : ""))
                    .ForMember(dest => dest.LogInStation, opt => opt.MapFrom(src => src.LogInStation.Name))
                ;
            });
        }

        /// <summary>
        /// Interface calls are routed here and passed straight to the base implementation.
        /// </summary>
        TDest IMapperService.MapManual<TDest, TSource>(MapperConfiguration config, TSource source)
        {
            return base.MapManual<TDest, TSource>(config, source);
        }
    }
}
