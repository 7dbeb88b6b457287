/*
 * Defines a pizza size offered by a store, with its slice count, and acts as the parent that
 * default sizes, option-size rows and ingredient sizes point back to. Equality is decided by Name,
 * slices, description and displayOrder. The diff overload gates on that comparison, then records
 * which of those four fields changed, or a single removal entry when the other record is null.
 * storeId and NormalizedName do not take part in either comparison.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPizzaSize : EntityBaseCloud<StoreItemPizzaSize>
    {
        public int? storeId { get; set; }
        public string? Name { get; set; }
        public string? NormalizedName { get; set; }
        /// <summary>
        /// Nullable, so a size may leave the slice count unset, in which case it prints as an empty
        /// string in the difference list.
        /// </summary>
        public int? slices { get; set; }
        public string? description { get; set; }
        public int? displayOrder { get; set; }

        /// <summary>
        /// Child rows that link to this size through their pizzaSizeId columns.
        /// </summary>
        public virtual ICollection<StoreItemDefaultPizzaSize>? StoreItemDefaultPizzaSizes { get; set; }
        public virtual ICollection<StoreItemPizzaIngredientGroupOptionSize>? StoreItemPizzaIngredientGroupOptionSizes { get; set; }
        public virtual ICollection<StoreItemPizzaIngredientSize>? StoreItemPizzaIngredientSizes { get; set; }
        public virtual Store? Store { get; set; }
        /// <summary>
        /// A null other is compared against nulls rather than rejected up front. The diff overload
        /// handles the null case before this method is reached.
        /// </summary>
        public override bool Equals(StoreItemPizzaSize other)
        {
            return
                this.Name == other?.Name &&
                this.slices == other?.slices &&
                this.description == other?.description &&
                this.displayOrder == other?.displayOrder;
        }

        /// <summary>
        /// For example, slices 8 against 6 adds ("slices", "8", "6"). If only storeId differs,
        /// Equals passes and the method returns true with no list at all.
        /// </summary>
        public override bool Equals(StoreItemPizzaSize other, out List<Tuple<string, string, string>> differece)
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

                if (this.Name != other?.Name)
                {
                    differece.Add(new Tuple<string, string, string>("Name", this.Name, other?.Name));
                }
                if (this.slices != other?.slices)
                {
                    differece.Add(new Tuple<string, string, string>("slices", this.slices.ToString(), other?.slices.ToString()));
                }
                if (this.description != other?.description)
                {
                    differece.Add(new Tuple<string, string, string>("description", this.description, other?.description));
                }
                if (this.displayOrder != other?.displayOrder)
                {
                    differece.Add(new Tuple<string, string, string>("displayOrder", this.displayOrder.ToString(), other?.displayOrder.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes only fields that Equals compares, so equal records land in the same bucket. A
        /// null Name contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Name?.GetHashCode() ?? 0) ^
                this.slices.GetHashCode() ^
                this.displayOrder.GetHashCode() ^
                this.displayOrder.GetHashCode();
        }
    }
}
