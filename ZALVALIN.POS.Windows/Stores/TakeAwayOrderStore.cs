/*
 * Extends the shared order store with take-away customer info. It raises CustomerInfoChangedEvent
 * on every assignment, including null or unchanged values.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public class TakeAwayOrderStore : OrderStore, ITakeAwayOrderStore
    {
        private CustomerInfo _CustomerInfo;

        public TakeAwayOrderStore(IAppStateManager appStateManager, IHelperService helperService) : base(appStateManager, helperService)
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
                _CustomerInfo = value;
                // Handlers get no argument and must read CustomerInfo back from the store.
                CustomerInfoChangedEvent?.Invoke();
            }
        }
    }
}
