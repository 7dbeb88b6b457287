/*
 * Serves store endpoints under api/Store through the injected store service. Store listing, module
 * listing and activation return the service's result object directly as HTTP 200 through a local
 * variable named response that hides the inherited one, so PrepareResopnse plays no part there.
 * Additional info and void reasons go through PrepareResopnse instead, with the success flag set
 * by whether the service returned null.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using ZALVALIN.Domain.Desktop.ViewModels;

namespace ZALVALIN.Desktop.Api.Controllers;

[Route("api/[controller]")]
[ApiController]
public class StoreController : BaseController {
    private readonly IStoreService storeService;
    public StoreController(IHelperService helperService,
        IMapper mapper, IHttpContextAccessor context, IOptions<AppSettings> appSettings,
        IStoreService storeService) : base(helperService, mapper, context, appSettings) {
        this.storeService = storeService;
    }
    /// <summary>
    /// The user object is bound from the request body and passed unchanged to the service.
    /// </summary>
    [HttpPost("GetStores")]
    public async Task<IActionResult> GetStores(AuthenticateResponseViewModel user) {
        var response = await storeService.GetStores(user);
        return Ok(response);
    }

    [HttpPost("GetStoreModules")]
    public async Task<IActionResult> GetStoreModules(AuthenticateResponseViewModel user) {
        var response = await storeService.GetStoreModules(user);
        return Ok(response);
    }

    /// <summary>
    /// Clients call the route ActivateStoreStation, whatever the method is named.
    /// </summary>
    [HttpPost("ActivateStoreStation")]
    public async Task<IActionResult> ActivateStoreModules(ActivateStoreStationRequest module) {
        var response = await storeService.ActivateStoreModule(module);
        return Ok(response);
    }

			[HttpGet("GetStoreAdditionalInfo")]
    public async Task<IActionResult> GetStoreAdditionalInfo() {
        StoreAdditionalInfoViewModel data = await storeService.GetStoreAdditionalInfo();
        // A null result is reported as a failure, still with HTTP 200.
        if(data == null) {
            PrepareResopnse<StoreAdditionalInfoViewModel>(null, false, "Store Additional Information is not found");
        } else {
            PrepareResopnse(data, true, "success");
        }
        
        return Ok(response);
    }

    [HttpGet("GetVoidReason")]
    public async Task<IActionResult> GetVoidReason() {
        List<ItemVoidReason> data = await storeService.GetVoidReason();
        // A null list is a failure; an empty list still counts as success.
        if(data == null) {
            PrepareResopnse<List<ItemVoidReason>>(null, false, "Unable to fetch Item Void Reasons");
        } else {
            PrepareResopnse(data, true, "Item Void Reasons fetched successfullys");
        }
        return Ok(response);
    }
}
