/*
 * Root entity for an order, holding its numbers, status fields, table, staff member, totals,
 * gratuity and sync flags, and linking to its items, taxes, payments, discounts, history and logs.
 * The child entities in this document each carry an OrderId key back to it, so the collections
 * here are the inverse side of those keys. The constructor gives most collections an empty set, so
 * code can add children to a new order before it is saved.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class Order : EntityBase
    {
        /// <summary>
        /// Starts seven of the nine collections as empty HashSets; OrderTransferLogs and SyncLogs
        /// are not set here and stay null on a new Order until they are assigned or loaded.
        /// </summary>
        public Order()
        {
            OrderItems = new HashSet<OrderItem>();
            OrderItemTaxes = new HashSet<OrderItemTax>();
            OrderTaxes = new HashSet<OrderTax>();
            OrderHistory = new HashSet<OrderHistory>();
            OrderPayment = new HashSet<OrderPayment>();
            OrderUpdateLogs = new HashSet<OrderUpdateLog>();
            OrderDiscounts = new HashSet<OrderDiscount>();

        }
        public int OrderType { get; set; }
        public String OrderNo { get; set; }
        public String TicketNo { get; set; }
        public DateTime OrderDate { get; set; }
        public Int32 OrderStatus { get; set; }
        /// <summary>
        /// Holds an Enums.OrderStatus value beside the plain Int32 OrderStatus and StatusNumber,
        /// and this entity does not tie the three together, so each one is set separately.
        /// </summary>
        public Enums.OrderStatus Status { get; set; }
        public int StatusNumber { get; set; }
        public string Guests { get; set; }
        public string TableNo { get; set; }
        /// <summary>
        /// Nullable tableId and StaffAccessId make the table and staff links optional, so an order
        /// with null keys has no DineInTable or StaffAccess.
        /// </summary>
        public int? tableId { get; set; }
        [ForeignKey("tableId")]
        public StoreDineInTable DineInTable { get; set; }
        public int? StaffAccessId { get; set; }
        [ForeignKey("StaffAccessId")]
        public StoreStaffAccess StaffAccess { get; set; }

        public Decimal SubTotal { get; set; }
        public Decimal Discount { get; set; }
        public Decimal Tax { get; set; }
        public Decimal Total { get; set; }
        public DateTime CreatedOn { get; set; }
        public Decimal? TotalRecieved { get; set; }
        public DateTime? SettledOn { get; set; }
        public Decimal? Gratuity { get; set; }
        public Decimal? GratuityRate { get; set; }
        public int? GratuityRateType { get; set; }
        public Boolean IsActive { get; set; }
        public DateTime? SyncDate { get; set; }
        public Boolean IsManualSync { get; set; }
        public Boolean IsWalkIn { get; set; }
        public Boolean IsOnline { get; set; }
        public virtual ICollection<OrderItem> OrderItems { get; set; }
        public virtual ICollection<OrderItemTax> OrderItemTaxes { get; set; }
        public virtual ICollection<OrderTax> OrderTaxes { get; set; }
        public virtual ICollection<OrderHistory> OrderHistory { get; set; }
        public virtual ICollection<OrderPayment> OrderPayment { get; set; }
        public virtual ICollection<OrderDiscount> OrderDiscounts { get; set; }
        /// <summary>
        /// A single reference to the delivery row, paired with OrderDeliveryInfo.OrderId on the
        /// other side.
        /// </summary>
        public OrderDeliveryInfo OrderDeliveryInfo { get; set; }
        public virtual ICollection<OrderUpdateLog> OrderUpdateLogs { get; set; }
        public virtual ICollection<OrderTransferLog> OrderTransferLogs { get; set; }
        public virtual ICollection<SyncLog> SyncLogs { get; set; }
        public Int32? updatedBy { get; set; }
        [ForeignKey("updatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
        public string Notes { get; set; }

        public int? PaymentOption { get; set; }

    }
}
