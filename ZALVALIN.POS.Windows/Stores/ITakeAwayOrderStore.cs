/*
 * Adds customer info with a change event to the order store contract.
 */
using System;
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface ITakeAwayOrderStore : IOrderStore
    {
        event Action CustomerInfoChangedEvent;
        CustomerInfo CustomerInfo { get; set; }
    }
}
