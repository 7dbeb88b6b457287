/*
 * Looks up order delivery info either by exact address and phone or by order id.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class OrderCustomerInfoSpecification : BaseSpecifcation<OrderDeliveryInfo>
    {
        /// <summary>
        /// The filter reaches the phone through CustomerInfo, but only the delivery address is
        /// loaded with the result.
        /// </summary>
        public OrderCustomerInfoSpecification(string address, string phone) : base(x => x.CustomerDeliveryAddress.address == address && x.CustomerInfo.phone == phone)
        {
            AddInclude(x => x.CustomerDeliveryAddress);
        }
        /// <summary>
        /// Loads both the customer info and the delivery address with the order's row.
        /// </summary>
        public OrderCustomerInfoSpecification(int orderId) : base(x => x.OrderId == orderId)
        {
            AddInclude(x => x.CustomerInfo);
            AddInclude(x => x.CustomerDeliveryAddress);
        }
    }
}
