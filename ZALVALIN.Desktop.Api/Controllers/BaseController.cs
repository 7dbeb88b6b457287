/*
 * Supplies the shared plumbing for the desktop API controllers. It holds the injected
 * dependencies, a response object that starts as a failure with a generic error message, and the
 * station identity read from the current request's items during construction. Actions fill that
 * one response object through PrepareResopnse and return it.
 */
using AutoMapper;
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System;
using System.IO;

namespace ZALVALIN.Desktop.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class BaseController : ControllerBase
    {
        protected readonly IMapper mapper;
        protected readonly IHelperService helperService;
        protected readonly IOptions<AppSettings> appSettings;
        private IHttpContextAccessor context;
        /// <summary>
        /// Created in the constructor with status false, so a response returned without
        /// PrepareResopnse reports the generic error.
        /// </summary>
        protected RequestResponse response;
        protected StationModuleIdentity stationIdentity;
        protected IWebHostEnvironment hostingEnvironment;
        public BaseController(IHelperService helperService, IMapper mapper
            , IHttpContextAccessor context, IOptions<AppSettings> appSettings)
        {
            this.mapper = mapper;
            this.context = context;
            this.helperService = helperService;
            this.appSettings = appSettings;
            response = new RequestResponse { status = false, message = "An error occured.Please try after some time" };
            // Runs during construction, so the station identity must already be in
            // HttpContext.Items when the controller is created; if the key is missing the field is
            // null and actions that use it throw.
            GetStationIdentity();
        }

        /// <summary>
        /// This will return generic object to prepare response
        /// </summary>
        protected RequestResponse PrepareResopnse<T>(T data, bool status, string message)
        {
            // Mutates and returns the same response instance instead of creating a new one; T only
            // types the data argument, which is stored as given.
            response.data = data;
            response.status = status;
            response.message = message;

            return response;
        }

        private void GetStationIdentity()
        {
            stationIdentity = (StationModuleIdentity)context.HttpContext.Items["StationIdentity"];
        }

        protected string GetImagesUploadFolder()
        {
            string path = this.hostingEnvironment.ContentRootPath;
            path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
            path = Path.Combine(path, "Assets", "Upload");

            path= AppDomain.CurrentDomain.BaseDirectory;
            // The returned folder is Assets/Upload under the application's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "Upload");
        }
    }
}
