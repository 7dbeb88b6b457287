/*
 * Registers two AutoMapper maps from User. Members with matching names copy across, and
 * UserProfile also takes phone from PhoneNumber and photo from proflePicture.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// Maps BaseAuthenticationService uses
    /// </summary>
    public class AuthenticationProfile : Profile
    {
        public AuthenticationProfile()
        {
            CreateMap<User, BaseAuthenticateResponseViewModel>();
            CreateMap<User, UserProfile>()
                .ForMember(dest => dest.phone, opt => opt.MapFrom(src => src.PhoneNumber))
                .ForMember(dest => dest.photo, opt => opt.MapFrom(src => src.proflePicture));
        }
    }
}
