/*
 * Store profile with contact details, business descriptors, opening and closing times and an
 * optional logo.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Store : EntitySyncBaseClient
    {
        public string name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public string WebsiteAddress { get; set; }
        public string Category { get; set; }
        public string Cuisine { get; set; }
        public string Indrustry { get; set; }
        public string Style { get; set; }
        /// <summary>
        /// These TimeSpan values hold times of day without a date; neither is nullable, so each row
        /// always carries both, and an unset one defaults to zero.
        /// </summary>
        public TimeSpan openTime { get; set; }
        public TimeSpan closeTime { get; set; }
        public string about { get; set; }
        public string? logo { get; set; }
       
    }
}
