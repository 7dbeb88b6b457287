/*
 * Entity that records one sync of an order, with its date, whether it was started manually, an
 * active flag and an optional store link.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class SyncLog : EntityBase
    {
        public int OrderId { get; set; }
        [ForeignKey("OrderId")]
        public Order Order { get; set; }
        public DateTime SyncDate { get; set; }
        public bool IsManualSync { get; set; }
        public bool IsActive { get; set; }
        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
