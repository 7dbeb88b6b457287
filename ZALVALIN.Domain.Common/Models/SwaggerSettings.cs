/*
 * Plain string settings describing the API for Swagger documentation: owner contact details,
 * license title and URL, version, title, description and terms of service.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class SwaggerSettings
    {
        public string CompanyName { get; set; }
        public string Website { get; set; }
        public string Email { get; set; }
        public string LicenseTitle { get; set; }
        public string LicenseUrl { get; set; }
        public string ApiVersion { get; set; }
        public string ApiTitle { get; set; }
        public string ApiDescription { get; set; }
        public string ApiTermsOfService { get; set; }
    }
}
