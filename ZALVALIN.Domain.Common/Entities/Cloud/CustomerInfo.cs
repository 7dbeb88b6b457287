/*
 * Customer record with contact details and notification choices, owning a set of delivery
 * addresses and linked to order deliveries and an optional store.
 */
namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class CustomerInfo : EntityBase
    {
        /// <summary>
        /// Only the address collection is created here, so code can add addresses to a new customer
        /// straight away; OrderDeliveryInfo starts null until it is assigned or loaded.
        /// </summary>
        public CustomerInfo()
        {
            this.CustomerDeliveryAddress = new HashSet<CustomerDeliveryAddress>();
            
        }
    
        public int Id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string? email { get; set; }
        public string? phone { get; set; }
        public string? notes { get; set; }
        public DateTime createdOn { get; set; }
        public bool isActive { get; set; }        
        public Nullable<bool> emailNotification { get; set; }
        public Nullable<bool> smsNotification { get; set; }
        public virtual ICollection<CustomerDeliveryAddress> CustomerDeliveryAddress { get; set; }
        public virtual ICollection<OrderDeliveryInfo> OrderDeliveryInfo { get; set; }
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }   
    }  
}
