/*
 * Tracks the current order type, raises an event whenever it is set, and resets order state on
 * request. ClearOrderState first hides the data dialog through the window state manager. It then
 * asks the injected resolver for the order store matching the current OrderType, and clears that
 * store if one is returned.
 */
using System;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.POS.Windows.Stores
{
    public class AppStateManager : IAppStateManager
    {
        private IOrderStore orderStateManager;
        private readonly IWindowStateManager windowStateManager;
        private readonly Func<enumOrderType, IOrderStore> orderStateManagerResolver;
        public AppStateManager(Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IWindowStateManager windowStateManager)
        {
            this.orderStateManagerResolver = orderStateManagerResolver;
            this.windowStateManager = windowStateManager;
        }

        #region Events
        public event Action OrderTypeChangedEvent;
        private void OnOrderTypeChanged()
        {
            OrderTypeChangedEvent?.Invoke();
        }
        #endregion

        #region Properties

        private enumOrderType _OrderType;
        public enumOrderType OrderType
        {
            get { return _OrderType; }
            set
            {
                // Raises the event on every assignment, even when the value is unchanged.
                _OrderType = value; OnOrderTypeChanged();
            }
        }

        #endregion

        public void ClearOrderState()
        {
            windowStateManager.showDataDialog = false;
            windowStateManager.CloseOnClickAwayDataDialog = false;
            // Resolved afresh on each call, so the store that gets cleared follows whatever
            // OrderType holds at that moment.
            orderStateManager = orderStateManagerResolver.Invoke(OrderType);
            if (orderStateManager != null)
            {
                orderStateManager.ClearOrderState();
            }
        }
    }
}
