/*
 * One status entry for an order, recording the status value, the staff access referenced by id and
 * sync id, a creation time and an active flag.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class OrderHistory : EntityBase
{
    public int OrderId { get; set; }
    [ForeignKey("OrderId")]
    public Order Order { get; set; }
    public int StaffAccessId { get; set; }
    public string StaffAccessSyncId { get; set; }
    [ForeignKey("StaffAccessId,StaffAccessSyncId")]
    public StaffAccess StaffAccess { get; set; }
    public int OrderStatus { get; set; }
    public DateTime CreatedOn { get; set; }

    public bool IsActive { get; set; }
}
