/*
 * Adds dine-in table identity and a guest count to the order store contract.
 */
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IDineInOrderStore : IOrderStore
    {
        /// <summary>
        /// This one event covers all three table fields.
        /// </summary>
        event Action TableChangedEvent;
        int TableId { get; set; }
        string TableSyncId { get; set; }
        string TableName { get; set; }


        event Action GuestChangedEvent;
        string Guests { get; set; }
    }
}
