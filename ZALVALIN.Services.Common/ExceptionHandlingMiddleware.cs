/*
 * Wraps the rest of the ASP.NET Core pipeline so that any exception it throws is logged and turned
 * into a JSON 500 response instead of propagating. The next delegate is stored at construction,
 * and the logger arrives per request as an Invoke parameter that ASP.NET Core resolves from
 * dependency injection.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// Custom Exception Handler Middleware
    /// </summary>
    public class ExceptionHandlingMiddleware
    {
        public RequestDelegate requestDelegate;
        public ExceptionHandlingMiddleware(RequestDelegate requestDelegate)
        {
            this.requestDelegate = requestDelegate;
        }

        /// <summary>
        /// Invokes this instance.
        /// </summary>
        public async Task Invoke(HttpContext context, ILogger<ExceptionHandlingMiddleware> logger)
        {
            try
            {
                await requestDelegate(context);
            }
            catch (Exception e)
            {
                // Only exceptions from middleware registered after this one, and from the
                // endpoint, reach this catch.
                await HandleException(context, e, logger);
            }
        }

        private static Task HandleException(HttpContext context, Exception ex, ILogger<ExceptionHandlingMiddleware> logger)
        {
            //log here
            logger.LogError(ex.ToString());

            //set 500 status as fallback
            var result = JsonConvert.SerializeObject(new { Message = "An unexpected error occurred.", Code = context.Response.StatusCode });
            // The Code value in the body was read before the status is set to 500 below, so it
            // carries whatever status the response already had.
            context.Response.ContentType = "application/json";
            context.Response.StatusCode = StatusCodes.Status500InternalServerError;
            return context.Response.WriteAsync(result);
        }


    }
}
