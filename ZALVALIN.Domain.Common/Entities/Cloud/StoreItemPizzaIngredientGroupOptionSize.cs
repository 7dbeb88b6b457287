/*
 * Holds the price-bearing row that joins an ingredient group option to a pizza size, with an
 * optional ingredient size and area, mapped by Entity Framework Core. Its plain Equals compares
 * optionId, pizzaSizeId, sizeId, areaId and unitPrice. The diff overload reuses that comparison as
 * a gate and then lists which of those five fields differ. GetHashCode XORs the same five values,
 * keeping equal records in the same hash bucket. Default ingredient rows and separate unit price
 * rows hang off it as collections.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPizzaIngredientGroupOptionSize : EntityBaseCloud<StoreItemPizzaIngredientGroupOptionSize>
    {
        /// <summary>
        /// Non-nullable, unlike sizeId and areaId, so every row names an option; it is 0 if never
        /// set.
        /// </summary>
        public int optionId { get; set; }
        public int pizzaSizeId { get; set; }
        public int? sizeId { get; set; }
        public int? areaId { get; set; }
        /// <summary>
        /// Stored as decimal(18,2), so the database keeps two decimal places and a value such as
        /// 2.345 is not kept exactly.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }

        public virtual ICollection<StoreItemDefaultPizzaIngredient>? StoreItemDefaultPizzaIngredients { get; set; }
        [ForeignKey("optionId")]
        public virtual StoreItemPizzaIngredientGroupOption? StoreItemPizzaIngredientGroupOption { get; set; }
        [ForeignKey("pizzaSizeId")]
        public virtual StoreItemPizzaSize? StoreItemPizzaSize { get; set; }
        [ForeignKey("sizeId")]
        public virtual StoreItemPizzaIngredientSize? StoreItemPizzaIngredientSize { get; set; }

        /// <summary>
        /// Separate unit price rows linked back through their optionSizeId, held alongside the
        /// unitPrice stored directly on this row.
        /// </summary>
        public virtual ICollection<StoreItemPizzaIngredientGroupOptionSizeUnitPrice>? StoreItemPizzaIngredientGroupOptionSizeUnitPrices { get; set; }
        /// <summary>
        /// optionId is compared with other?.optionId, which is lifted to int?, so a null other
        /// makes the first test false and the whole method returns false.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOptionSize other)
        {
            return
                this.optionId == other?.optionId &&
                this.pizzaSizeId == other?.pizzaSizeId &&
                this.sizeId == other?.sizeId &&
                this.areaId == other?.areaId &&
                this.unitPrice == other?.unitPrice;
        }

        /// <summary>
        /// A null other gives one Record/Removed/Removed entry and returns false, while equal
        /// records return true with differece still null. For a changed price, e.g. 4.50 against
        /// 5.00, it adds ("unitPrice", "4.50", "5.00"), formatted by decimal's ToString in the
        /// current culture.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOptionSize other, out List<Tuple<string, string, string>> differece)
        {

            differece = null;

            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!this.Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.optionId != (other?.optionId))
                {
                    differece.Add(new Tuple<string, string, string>("optionId", this.optionId.ToString(), other?.optionId.ToString()));
                }

                if (this.pizzaSizeId != (other?.pizzaSizeId))
                {
                    differece.Add(new Tuple<string, string, string>("pizzaSizeId", this.pizzaSizeId.ToString(), other?.pizzaSizeId.ToString()));
                }

                if (this.sizeId != other?.sizeId)
                {
                    differece.Add(new Tuple<string, string, string>("sizeId", this.sizeId.ToString(), other?.sizeId.ToString()));
                }
                if (this.areaId != other?.areaId)
                {
                    differece.Add(new Tuple<string, string, string>("areaId", this.areaId.ToString(), other?.areaId.ToString()));
                }
                if (this.unitPrice != other?.unitPrice)
                {
                    differece.Add(new Tuple<string, string, string>("unitPrice", this.unitPrice.ToString(), other?.unitPrice.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null sizeId, areaId or unitPrice each contributes 0 to the XOR.
        /// </summary>
        public override int GetHashCode()
        {
            return this.optionId.GetHashCode() ^
                this.pizzaSizeId.GetHashCode() ^
                this.sizeId.GetHashCode() ^
                this.areaId.GetHashCode() ^
                this.unitPrice.GetHashCode();
        }
    }
}
