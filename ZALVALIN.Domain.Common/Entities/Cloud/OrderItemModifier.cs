/*
 * A modifier chosen on an order line, linking the line, the store item, an optional
 * StoreItemModifier definition and the choices picked under it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemModifier : EntityBase
    {
        /// <summary>
        /// Starts the choices collection empty, so choices can be attached to a new modifier before
        /// it is saved.
        /// </summary>
        public OrderItemModifier()
        {
            OrderItemModifierChoices = new HashSet<OrderItemModifierChoice>();

        }
        public Int32 ItemId { get; set; }
        [ForeignKey("ItemId")]
        public StoreItem Item { get; set; }
        public Int32? SizeId { get; set; }

        /// <summary>
        /// ModifierId is nullable, so a row can exist without a modifier definition, while SizeId
        /// has no navigation at all.
        /// </summary>
        public Int32? ModifierId { get; set; }
        [ForeignKey("ModifierId")]
        public StoreItemModifier ItemModifier { get; set; }

        public Int32 OrderItemId { get; set; }
        [ForeignKey("OrderItemId")]
        public OrderItem OrderItem { get; set; }

        public Int32 TypeId { get; set; }
        public Int32 Required { get; set; }
        public Int32 MaxCan { get; set; }
        public Boolean isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public virtual ICollection<OrderItemModifierChoice> OrderItemModifierChoices { get; set; }

        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }

    }
}
