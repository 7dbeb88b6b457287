/*
 * Delivery address for a customer, keyed locally by Id and CustomerId and in the cloud by cloudId
 * and CustomerIdCloud. Coordinates, Charges and DriverCompensation are strings, so parse them
 * before doing arithmetic.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class CustomerDeliveryAddress
    {
        public int Id { get; set; }
        public int cloudId { get; set; }
        public int CustomerId { get; set; }
        public int CustomerIdCloud { get; set; }
        public string Address { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Remarks { get; set; }
        public string Charges { get; set; }
        public string DriverCompensation { get; set; }
    }
}
