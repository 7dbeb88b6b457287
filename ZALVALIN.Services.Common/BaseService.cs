/*
 * Holds the mapper and helper shared by service classes. unitOfWork, notificationService and
 * screen are not set here, so each subclass assigns what it uses; BaseAuthenticationService sets
 * unitOfWork in its constructor.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.Services.Common
{
    public abstract class BaseService
    {
        protected IUnitOfWork unitOfWork;
        protected readonly IHelperService helperService;
        protected readonly IMapper mapper;
        protected INotificationService notificationService;
        protected string screen = string.Empty;
        public BaseService(IMapper mapper, IHelperService helperService)
        {
            this.mapper = mapper;
            this.helperService = helperService;
        }

    }
}
