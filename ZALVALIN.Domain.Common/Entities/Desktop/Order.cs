/*
 * Order header for the desktop client, covering type, number, date, status, table, staff, totals,
 * settlement, gratuity, sync tracking, print flags and lock state, with child collections for
 * items, taxes, payments, discounts, history and logs. Related tables, staff and stations are
 * referenced through pairs of a numeric id and a sync id, so both halves must be set for a
 * navigation to resolve. Child collections and the delivery info start non-null, so a new order
 * can be filled in before saving without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class Order : EntityBase
{
    /// <summary>
    /// Hides the inherited Id with a new int property; the JsonProperty attribute keeps its
    /// serialized name as Id.
    /// </summary>
    [JsonProperty("Id")]
    public new int Id { get; set; }
    
    public int OrderType { get; set; }
    public string OrderNo { get; set; }
    public DateTime OrderDate { get; set; }
    public int OrderStatus { get; set; }
    public string Guests { get; set; }

    public string TableNo { get; set; }

    /// <summary>
    /// Nullable, so an order can have no table; together with TableSyncId it forms the composite
    /// key to DineInTable.
    /// </summary>
    public int? TableId { get; set; }
    public string TableSyncId { get; set; }
   [ForeignKey("TableId,TableSyncId")]
    public  DineInTable DineInTable { get; set; }

    public int StaffAccessId { get; set; }
    public string StaffAccessSyncId { get; set; }
    [ForeignKey("StaffAccessId,StaffAccessSyncId")]
    public StaffAccess StaffAccess { get; set; }

    public decimal SubTotal { get; set; }
    public decimal Discount { get; set; }
    public decimal Tax { get; set; }
    public decimal Total { get; set; }
    public DateTime CreatedOn { get; set; }

    public decimal? TotalRecieved { get; set; }
    public DateTime? SettledOn { get; set; }

    public decimal? Gratuity { get; set; }
    public decimal? GratuityRate { get; set; }
    public int? GratuityRateType { get; set; }

    public bool IsActive { get; set; }


   public bool IsSynced { get; set; }
   public DateTime SyncDate { get; set; }
   public int SyncTryCount { get; set; }
   public string SyncError { get; set; }
   public bool IsManualSync { get; set; }
   public bool? IsCustInfoSkiped { get; set; }
   public bool IsWalkIn { get; set; }
   public bool IsPrinted { get; set; }
   public bool IsPrintCancelled { get; set; }
   public bool IsRePrinted { get; set; }
   public int RePrintCount { get; set; }

   
   public bool IsPrintable { get; set; }
   public bool IsOnline { get; set; }

   public virtual ICollection<OrderItem> OrderItems { get; set; } = new HashSet<OrderItem>();
   public virtual ICollection<OrderItemTax> OrderItemTaxes { get; set; } = new HashSet<OrderItemTax>();
   public virtual ICollection<OrderTax> OrderTaxes { get; set; } = new HashSet<OrderTax>();
   public virtual ICollection<OrderHistory> OrderHistory { get; set; } = new HashSet<OrderHistory>();
   public virtual ICollection<OrderPayment> OrderPayment { get; set; } = new HashSet<OrderPayment>();
   /// <summary>
   /// Starts as a new, empty object rather than null, unlike the other single references, so a
   /// freshly built order already has a delivery entry to fill in.
   /// </summary>
   public OrderDeliveryInfo OrderDeliveryInfo { get; set; } = new OrderDeliveryInfo();
   public virtual ICollection<OrderTransferLog> OrderTransferLog { get; set; } = new HashSet<OrderTransferLog>();
   public virtual ICollection<OrderUpdateLog> OrderUpdateLog { get; set; } = new HashSet<OrderUpdateLog>();
   public virtual ICollection<SyncLog> SyncLog { get; set; } = new HashSet<SyncLog>();

   public virtual ICollection<OrderDiscount> OrderDiscounts { get; set; } =  new HashSet<OrderDiscount>();
    public decimal? RoundOff { get; set; }
    /// <summary>
    /// SettledBy and SettledBySync together resolve SettledByStaffAccess; both are nullable,
    /// leaving the reference empty when unset.
    /// </summary>
    public int? SettledBy { get; set; }
    
    public string SettledBySync { get; set; }
    [ForeignKey("SettledBy,SettledBySync")]
    public StaffAccess SettledByStaffAccess { get; set; }
    public decimal? BalanceReturn { get; set; }
    public int? StationId { get; set; }
    public string StationSyncId { get; set; }
    [ForeignKey("StationId,StationSyncId")]
    public Station Station { get; set; }

    /// <summary>
    /// Lock state is IsLocked plus the lock type, the locking staff member, the time and the
    /// station, each of the last four nullable.
    /// </summary>
    public bool IsLocked { get; set; }
    public int? LockTypeId { get; set; }
    public int? LockedByStaffId { get; set; }
    
    public string LockedByStaffSyncId { get; set; }
    [ForeignKey("LockedByStaffId,LockedByStaffSyncId")]
    public StaffAccess LockedByStaff { get; set; }
    public DateTime? LockedOn { get; set; }
    public int? LockedOnStationId { get; set; }
     public string LockedOnStationSyncId
     {
         get;
         set;
     }
     [ForeignKey("LockedOnStationId,LockedOnStationSyncId")]
     public Station LockedOnStation { get; set; }
}
