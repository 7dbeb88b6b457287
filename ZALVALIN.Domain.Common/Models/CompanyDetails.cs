/*
 * Holds company and product contact details as plain strings: names, website name and link, three
 * email addresses, two toll-free numbers and a postal address.
 */
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Models
{
    public class CompanyDetails
    {
        public string ProductName { get; set; }
        public string WebsiteName { get; set; }
        public string WebsiteLink { get; set; }
        public string ContactEmail { get; set; }
        public string AdminEmail { get; set; }
        public string InfoEmail { get; set; }
        public string TollFreePhone1 { get; set; }
        public string TollFreePhone2 { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyName { get; set; }
    }
}
