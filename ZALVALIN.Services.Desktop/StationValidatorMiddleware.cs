/*
 * Gates each request on a request-type header and, for Station and Desktop callers, turns further
 * headers into a StationModuleIdentity stored in HttpContext.Items under "StationIdentity" for
 * later pipeline steps. Header names and the allowed request-type value come from StationSettings,
 * read once when the middleware is built. A request whose type header is missing, not in the
 * allowed value, or not one of Cloud, Station or Desktop gets a 401 and the rest of the pipeline
 * is skipped. UseStationValidator adds the middleware to the application pipeline.
 */
using ZALVALIN.Common.Models;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class StationValidatorMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly StationSettings stationSettings;
        private readonly AppSettings appSettings;

        /// <summary>
        /// Options values are read once here, and conventional middleware is constructed once when
        /// the pipeline is built, so the same settings serve every request.
        /// </summary>
        public StationValidatorMiddleware(RequestDelegate next, IOptions<StationSettings> stationSettings, IOptions<AppSettings> appSettings)
        {
            _next = next;
            this.stationSettings = stationSettings.Value;
            this.appSettings = appSettings.Value;
        }

        public async Task Invoke(HttpContext httpContext, IHelperService helperService)
        {
            // ContainsKey on request headers ignores case, and the reads below compare lowercased
            // names, so the header is matched whatever case it is sent in.
            if (httpContext.Request.Headers.ContainsKey(stationSettings.HeaderKeyForRequestType))
            {
                string? RequestTypeValue = httpContext.Request.Headers
                                            .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForRequestType.ToLower())
                                            .FirstOrDefault().Value
                                            .FirstOrDefault();

                string? RequestTypeValueShouldBeIn = stationSettings.HeaderKeyForRequestTypeValue.ToLower();

                // A header that is absent yields a default entry whose value list is empty, so
                // these variables become null rather than throwing.
                string? StaffId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStaffId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();
                string? StaffSyncId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStaffSyncId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();

                string? StationId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStationId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();
                string? StationSyncId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStationSyncId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();

                string? StoreId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStoreId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();
                string? StoreSyncId = httpContext.Request.Headers
                                       .Where(x => x.Key.ToLower() == stationSettings.HeaderKeyForStoreSyncId.ToLower())
                                       .FirstOrDefault().Value
                                       .FirstOrDefault();

                // This is a case-insensitive substring test against the configured value, not a
                // list lookup: if the setting held "cloud,station,desktop", a header of "Station"
                // passes, and so would a fragment such as "sta", which then matches none of the
                // branches below and gets a 401.
                if (RequestTypeValueShouldBeIn.Contains(RequestTypeValue, StringComparison.OrdinalIgnoreCase))
                {
                    // Cloud requests pass straight through with no identity placed in Items.
                    if (RequestTypeValue.Equals("Cloud", StringComparison.OrdinalIgnoreCase))
                    {
                        //allow cloud request to be process
                        await _next(httpContext);
                    }
                    else if (RequestTypeValue.Equals("Station", StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToInt32 turns a missing (null) StationId header into 0 and
                        // throws FormatException on a non-numeric value.
                        var stationIdentity = new StationModuleIdentity
                        {
                            Id = Convert.ToInt32(StationId),
                            SyncId = StationSyncId
                        };

                        // Any identity already in Items under this key is replaced, so downstream
                        // code sees only the one built from this request's headers.
                        if (httpContext.Items["StationIdentity"] != null)
                        {
                            httpContext.Items.Remove("StationIdentity");
                        }

                        httpContext.Items["StationIdentity"] = stationIdentity;

                        await _next(httpContext);
                    }
                    else if (RequestTypeValue.Equals("Desktop", StringComparison.OrdinalIgnoreCase))
                    {
                        // Desktop requests also carry staff and store identifiers; each missing
                        // numeric header becomes 0 and each missing sync id stays null.
                        var stationIdentity = new StationModuleIdentity
                        {
                            Id = Convert.ToInt32(StationId),
                            SyncId = StationSyncId,
                            StaffAccessId = Convert.ToInt32(StaffId),
                            StaffAccessSyncId = StaffSyncId,
                            StoreId = Convert.ToInt32(StoreId),
                            StoreSyncId = StoreSyncId
                        };

                        if (httpContext.Items["StationIdentity"] != null)
                        {
                            httpContext.Items.Remove("StationIdentity");
                        }

                        httpContext.Items["StationIdentity"] = stationIdentity;

                        await _next(httpContext);
                    }
                    else
                    {
                        await UnAuthorizeAccess(httpContext);
                    }
                }
                else
                {
                    await UnAuthorizeAccess(httpContext);
                }
            }
            else
            {
                await UnAuthorizeAccess(httpContext);
                return;
            }
        }

        /// <summary>
        /// Ends the request here: the status is set before the body is written because headers go
        /// out with the first write, and _next is not called.
        /// </summary>
        private async Task UnAuthorizeAccess(HttpContext httpContext)
        {
            httpContext.Response.StatusCode = 401;
            await httpContext.Response.WriteAsync("Unautorized Access!");
        }
    }

    public static class StationValidatorMiddlewareExtensions
    {
        /// <summary>
        /// Registers StationValidatorMiddleware by type, so ASP.NET Core resolves its constructor
        /// options from dependency injection and Invoke's extra parameters per request.
        /// </summary>
        public static IApplicationBuilder UseStationValidator(
            this IApplicationBuilder builder, ModuleType module)
        {
            return builder.UseMiddleware<StationValidatorMiddleware>();
        }
    }


}
