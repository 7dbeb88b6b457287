using ZALVALIN.Domain.Common.Interfaces.Services;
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
    }
}
