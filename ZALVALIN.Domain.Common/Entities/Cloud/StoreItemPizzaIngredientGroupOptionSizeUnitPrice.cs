/*
 * Records a unit price tied to one option-size row, linked through optionSizeId and mapped by
 * Entity Framework Core. Unlike its sibling entities, its comparison includes the inherited
 * IsActive flag. Switching a price on or off therefore counts as a change and appears in the
 * difference list. Equals, the diff overload and GetHashCode all work over optionSizeId, IsActive
 * and unitPrice.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPizzaIngredientGroupOptionSizeUnitPrice : EntityBaseCloud<StoreItemPizzaIngredientGroupOptionSizeUnitPrice>
    {
        public int? optionSizeId { get; set; }
        /// <summary>
        /// decimal(18,2) column keeps two decimal places, matching unitPrice on the option-size
        /// row.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }

        [ForeignKey("optionSizeId")]
        public virtual StoreItemPizzaIngredientGroupOptionSize? StoreItemPizzaIngredientGroupOptionSize { get; set; }
        /// <summary>
        /// IsActive comes from the base class, so an otherwise identical price that has been
        /// deactivated is not equal.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOptionSizeUnitPrice other)
        {
            return
                this.optionSizeId == other?.optionSizeId &&
                this.IsActive == other?.IsActive &&
                this.unitPrice == other?.unitPrice;
        }

        /// <summary>
        /// Produces at most three entries, one per compared field. A null other yields the single
        /// Record/Removed/Removed entry, and a match returns true with differece still null.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOptionSizeUnitPrice other, out List<Tuple<string, string, string>> differece)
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
                if (this.optionSizeId != (other?.optionSizeId))
                {
                    differece.Add(new Tuple<string, string, string>("optionSizeId", this.optionSizeId.ToString(), other?.optionSizeId.ToString()));
                }
                if (this.IsActive != other?.IsActive)
                {
                    differece.Add(new Tuple<string, string, string>("IsActive", this.IsActive.ToString(), other?.IsActive.ToString()));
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
        /// Uses the same three fields as Equals, and each null value adds 0 to the XOR.
        /// </summary>
        public override int GetHashCode()
        {
            return this.optionSizeId.GetHashCode() ^
                this.IsActive.GetHashCode() ^
                this.unitPrice.GetHashCode();
        }
    }
}
