/*
 * Entity for a named item type, with an optional creating user and the StoreItem rows that
 * reference it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemType : EntityBase
    {
        public String Name { get; set; }
        public Boolean? isActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public Int32? CreatedBy { get; set; }
        /// <summary>
        /// The fully qualified attribute binds User to the nullable CreatedBy key.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CreatedBy")]
        public virtual User User { get; set; }

        public virtual ICollection<StoreItem> StoreItems { get; set; }
    }
}
