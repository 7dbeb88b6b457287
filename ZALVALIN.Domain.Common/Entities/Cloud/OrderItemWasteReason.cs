/*
 * Records a void reason and a wasted quantity for an order update log entry, alongside the old and
 * current quantities.
 */
using System;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemWasteReason : EntityBase
    {
        /// <summary>
        /// No ForeignKey attribute is used here, and the ItemVoidReasonId and OrderUpdateLogId keys
        /// follow the EF Core convention of navigation name plus Id.
        /// </summary>
        public int ItemVoidReasonId { get; set; }
        public ItemVoidReason ItemVoidReason { get; set; }
        public string VoidReasonComments { get; set; }
        public bool IsWaste { get; set; }
        public int WastedQunatity { get; set; }
        public int OldQuantity { get; set; }
        public int CurrentQuantity { get; set; }
        public int OrderUpdateLogId { get; set; }
        public OrderUpdateLog OrderUpdateLog { get; set; }
        public DateTime CreateOn { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
