/*
 * Void or waste record tied to an order update log entry, giving the void reason, comments, waste
 * flag, wasted quantity, old and current quantities and a creation time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderItemWasteReason : EntityBase
{
    public int ItemVoidReasonId { get; set; }
    public string ItemVoidReasonSyncId { get; set; }
    [ForeignKey("ItemVoidReasonId,ItemVoidReasonSyncId")]
    public  ItemVoidReason ItemVoidReason { get; set; }

    public string VoidReasonComments { get; set; }

    public bool IsWaste { get; set; }

    public int WastedQunatity { get; set; }

    public int OldQuantity { get; set; }

    public int CurrentQuantity { get; set; }
    public int OrderUpdateLogId { get; set; }
    /// <summary>
    /// Has no ForeignKey attribute, so EF links it to OrderUpdateLogId by its naming convention.
    /// </summary>
    public OrderUpdateLog OrderUpdateLog { get; set; }
    public DateTime CreateOn { get; set; }
}
