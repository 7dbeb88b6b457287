/*
 * Registers the api/Station route with the shared base dependencies and a desktop unit of work,
 * and declares no actions of its own.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace ZALVALIN.Desktop.Api.Controllers;

[Route("api/[controller]")]
[ApiController]
public class StationController : BaseController {
    /// <summary>
    /// Desktop unit of work, assigned once in the constructor.
    /// </summary>
    private readonly IUnitOfWorkDesktop unitOfWok;
    public StationController(IHelperService helperService,
        IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings,
        IUnitOfWorkDesktop unitOfWok) : base(helperService, mapper, context, appSettings) {
        this.unitOfWok = unitOfWok;
    }
}
