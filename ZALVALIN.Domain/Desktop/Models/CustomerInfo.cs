/*
 * Customer contact record with a local Id and a cloudId. Its delivery addresses point back to it
 * through CustomerId and CustomerIdCloud.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class CustomerInfo
    {
        public int Id { get; set; }
        public int cloudId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Notes { get; set; }
        public List<CustomerDeliveryAddress> listDeliveryAddress { get; set; }
    }
}
