/*
 * Adds delivery customer details and a delivery address to the order store contract, each settable
 * and with its own change event.
 */
using System;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IDeliveryOrderStore : IOrderStore
    {
        event Action CustomerInfoChangedEvent;
        CustomerInfo CustomerInfo { get; set; }

        event Action CustomerDeliveryAddressChangedEvent;
        CustomerDeliveryAddress CustomerDeliveryAddress { get; set; }
    }
}
