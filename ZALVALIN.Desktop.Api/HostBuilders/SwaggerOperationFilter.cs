/*
 * Documents the station headers in Swagger. For every operation it appends one string header
 * parameter for each header name configured in StationSettings, and only the request-type header
 * is marked as required.
 */
using ZALVALIN.Domain.Desktop.Models;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace ZALVALIN.Desktop.Api.HostBuilders
{
    /// <summary>
    /// Adds the headers StationValidatorMiddleware reads to each operation, so a request can be tried from Swagger
    /// </summary>
    public class SwaggerOperationFilter : IOperationFilter
    {
        private readonly StationSettings stationSettings;

        public SwaggerOperationFilter(IOptions<StationSettings> stationSettings)
        {
            // The settings are read once, when the filter is built, so the header names stay fixed
            // for the life of this instance.
            this.stationSettings = stationSettings.Value;
        }

        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // An operation with no parameters can have a null list, so one is created before
            // adding to it.
            operation.Parameters ??= new List<OpenApiParameter>();
            foreach (var header in new[] { stationSettings.HeaderKeyForRequestType, stationSettings.HeaderKeyForStaffId, stationSettings.HeaderKeyForStaffSyncId,
                stationSettings.HeaderKeyForStationId, stationSettings.HeaderKeyForStationSyncId, stationSettings.HeaderKeyForStoreId, stationSettings.HeaderKeyForStoreSyncId })
            {
                operation.Parameters.Add(new OpenApiParameter
                {
                    Name = header,
                    In = ParameterLocation.Header,
                    Required = header == stationSettings.HeaderKeyForRequestType,
                    Schema = new OpenApiSchema { Type = "string" }
                });
            }
        }
    }
}
