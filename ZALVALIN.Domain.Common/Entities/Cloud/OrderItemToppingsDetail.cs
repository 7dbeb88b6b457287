/*
 * A topping detail on a pizza order line, linking the line and item to the chosen ingredient
 * option, its size record, the pizza size and the topping size.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class OrderItemToppingsDetail: EntityBase
    {
        public OrderItemToppingsDetail()
        {
        }
        public Int32 ItemId { get; set; }
        [ForeignKey("ItemId")]
        public StoreItem Item { get; set; }
        public Int32 OrderItemId { get; set; }
        [ForeignKey("OrderItemId")]
        public OrderItem OrderItem { get; set; }
        /// <summary>
        /// These four keys are nullable, so the option, option size, pizza size or topping size
        /// link can each be absent on a row.
        /// </summary>
        public Int32? ToppingDetailId { get; set; }
        [ForeignKey("ToppingDetailId")]
        public StoreItemPizzaIngredientGroupOptionSize StoreItemPizzaIngredientGroupOptionSize { get; set; }
        public Int32? ToppingsId { get; set; }
        [ForeignKey("ToppingsId")]
        public StoreItemPizzaIngredientGroupOption StoreItemPizzaIngredientGroupOption { get; set; }

        public Int32? PizzaSizeId { get; set; }
        [ForeignKey("PizzaSizeId")]
        public StoreItemPizzaSize StoreItemPizzaSize { get; set; }

        public Int32? ToppingsSizeId { get; set; }
        [ForeignKey("ToppingsSizeId")]
        public StoreItemPizzaIngredientSize StoreItemPizzaIngredientSize { get; set; }
        /// <summary>
        /// CrustAreaId has no ForeignKey and no navigation, so it is stored as a bare number.
        /// </summary>
        public Int32? CrustAreaId { get; set; }

        /// <summary>
        /// Because these flags and the price are nullable, null is distinct from false or zero and
        /// must be checked before use.
        /// </summary>
        public Boolean? IsDefault { get; set; }
        public Boolean? IsSelected { get; set; }

        public Boolean? IsActive { get; set; }
        public Decimal? UnitPrice { get; set; }
        public DateTime CreatedOn { get; set; }
        public Int32? UpdatedBy { get; set; }
        [ForeignKey("UpdatedBy")]
        public User User { get; set; }

        public int? storeId { get; set; }
        public virtual Store Store { get; set; }
    }
}
