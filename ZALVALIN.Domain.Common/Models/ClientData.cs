/*
 * Bundles one customer with a delivery address and one order with all its child records as a
 * single object: delivery info, history, items, modifiers and choices, taxes, waste reasons,
 * transfer and update logs, and discounts. Sync log rows are included too.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Models
{
    public class ClientData
    {
        //Customer
        public CustomerInfo customerInfo { get; set; }
        public CustomerDeliveryAddress customerDeliveryAddress { get; set; }
        //Order
        public Order order { get; set; }
        public OrderDeliveryInfo orderDeliveryInfo { get; set; }
        /// <summary>
        /// No list here is initialized, so any list that was not set is null rather than empty, and
        /// consumers must check before iterating.
        /// </summary>
        public List<OrderHistory> listOrderHistory{ get; set; }
        public List<OrderItem> listOrderItem { get; set; }
        public List<OrderItemModifier> listOrderItemModifier { get; set; }
        public List<OrderItemModifierChoice> listOrderItemModifierChoice { get; set; }
        public List<OrderItemTax> listOrderItemTax { get; set; }
        public List<OrderItemWasteReason> listOrderItemWasteReason { get; set; }
        public List<OrderTax> listOrderTax { get; set; }
        public List<OrderTransferLog> listOrderTransferLog { get; set; }
        public List<OrderUpdateLog> listOrderUpdateLog { get; set; }
        public List<OrderDiscount> listOrderDiscount { get; set; }
        public List<ZALVALIN.Domain.Common.Entities.Desktop.SyncLog> listSyncLog { get; set; }

    }
}
