/*
 * Extends the shared order store with a delivery customer's details and delivery address.
 * Assigning either one raises its own parameterless event, so listeners can refresh.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public class DeliveryOrderStore : OrderStore, IDeliveryOrderStore
    {
        private CustomerInfo _CustomerInfo;
        private CustomerDeliveryAddress _CustomerDeliveryAddress;

        public DeliveryOrderStore(IAppStateManager appStateManager, IHelperService helperService) : base(appStateManager, helperService)
        {
        }

        public event Action CustomerInfoChangedEvent;
        public CustomerInfo CustomerInfo
        {
            get
            {
                return _CustomerInfo;
            }
            set
            {
                // The event fires on every assignment, even when the value is null or unchanged.
                _CustomerInfo = value;
                CustomerInfoChangedEvent?.Invoke();
            }
        }

        public event Action CustomerDeliveryAddressChangedEvent;
        public CustomerDeliveryAddress CustomerDeliveryAddress
        {
            get
            {
                return _CustomerDeliveryAddress;
            }
            set
            {
                _CustomerDeliveryAddress = value;
                // Listeners get no argument, so they must read CustomerDeliveryAddress back from
                // the store.
                CustomerDeliveryAddressChangedEvent?.Invoke();
            }
        }
    }
}
