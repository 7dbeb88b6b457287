/*
 * Extends the shared order store with dine-in table and guest details. TableId and Guests raise
 * events when set; TableSyncId and TableName are plain properties. SetOrderOnView copies these
 * fields into both the current order and the store, then lets the base class apply the rest.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public class DineInOrderStore : OrderStore, IDineInOrderStore
    {
        private int _TableId;
        private string _Guests;

        public DineInOrderStore(IAppStateManager appStateManager, IHelperService helperService) : base(appStateManager, helperService)
        {
        }

        public event Action TableChangedEvent;
        public int TableId
        {
            get
            {
                return _TableId;
            }
            set
            {
                _TableId = value;
                TableChangedEvent?.Invoke();
            }
        }
        public string TableSyncId { get; set; }
        public string TableName { get; set; }

        public event Action GuestChangedEvent;
        public string Guests
        {
            get
            {
                return _Guests;
            }
            set
            {
                _Guests = value;
                GuestChangedEvent?.Invoke();
            }
        }

        /// <summary>
        /// The copy happens only when both the incoming order and the current Order are
        /// DineInOrder. Otherwise only the base logic runs.
        /// </summary>
        public override void SetOrderOnView(IOrder _order)
        {
            if (_order is DineInOrder dineInOrder && Order is DineInOrder order)
            {
                order.Guest = dineInOrder.Guest;
                order.TableId = dineInOrder.TableId;
                order.TableSyncId = dineInOrder.TableSyncId;
                order.TableName = dineInOrder.TableName;
                Guests = dineInOrder.Guest;
                TableSyncId = dineInOrder.TableSyncId;
                TableName = dineInOrder.TableName;
                // TableId is set last, so TableChangedEvent handlers already see the new sync id
                // and name.
                TableId = dineInOrder.TableId;
            }
            base.SetOrderOnView(_order);
        }
    }
}
