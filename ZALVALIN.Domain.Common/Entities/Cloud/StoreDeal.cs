/*
 * Represents a deal offered as one store item within a store, recording who created it and whether
 * it is active. It owns the StoreDealItem rows that make up its contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDeal : EntityBase
    {
        public StoreDeal()
        {
            // The set starts empty, so items can be added before the deal is saved.
            StoreDealItems = new HashSet<StoreDealItem>();
        }

        public int itemId { get; set; }
        [ForeignKey("itemId")]
        public StoreItem StoreItem { get; set; }
        public bool isActive { get; set; }
        public DateTime createdOn { get; set; }
        public int createdBy { get; set; }
        [ForeignKey("createdBy")]
        public User User { get; set; }
        public int storeId { get; set; }
        [ForeignKey("storeId")]
        public Store Store { get; set; }

        public virtual ICollection<StoreDealItem> StoreDealItems { get; set; }
    }
}
