/*
 * Represents one selectable option inside a store's pizza ingredient group, mapped by Entity
 * Framework Core, with links to its group, store and per-size rows. Two comparison routines share
 * one set of fields: groupId, name, description, sizeTypeId, isNoTopping and displayOrder. The
 * plain Equals decides sameness from those six fields. The difference-reporting Equals runs it
 * first and builds a per-field list only when it fails. GetHashCode mixes the same six fields, so
 * records that compare equal hash alike.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemPizzaIngredientGroupOption : EntityBaseCloud<StoreItemPizzaIngredientGroupOption>
    {
        public int? storeId { get; set; }
        public int? groupId { get; set; }
        public string? name { get; set; }
        public string? normalizedName { get; set; }
        public string? description { get; set; }
        public int? sizeTypeId { get; set; }
        public int? displayOrder { get; set; }
        public bool? isNoTopping { get; set; }

        /// <summary>
        /// groupId is the foreign key column behind this navigation, so the two should name the
        /// same group whenever both are set.
        /// </summary>
        [ForeignKey("groupId")]
        public virtual StoreItemPizzaIngredientGroup? StoreItemPizzaIngredientGroup { get; set; }
        /// <summary>
        /// Per-size rows of this option, each pointing back here through its own optionId column.
        /// </summary>
        public virtual ICollection<StoreItemPizzaIngredientGroupOptionSize>? StoreItemPizzaIngredientGroupOptionSizes { get; set; }
        public virtual Store? Store { get; set; }

        /// <summary>
        /// storeId and normalizedName are left out, so two records that differ only there count as
        /// equal. Each test reads through other?., so a null other is compared field by field
        /// against nulls rather than throwing.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOption other)
        {
            return
                this.groupId == other?.groupId &&
                this.name == other?.name &&
                this.description == other?.description &&
                this.sizeTypeId == other?.sizeTypeId &&
                this.isNoTopping == other?.isNoTopping &&
                this.displayOrder == other?.displayOrder;
        }

        /// <summary>
        /// Returns true and leaves differece null when the records match, so callers must
        /// null-check the list before reading it. A null other yields a single
        /// Record/Removed/Removed entry. Otherwise each changed field adds a tuple of field name,
        /// this value and other value, e.g. name "Small" against "Large" adds ("name", "Small",
        /// "Large"). A nullable number that is null prints as an empty string.
        /// </summary>
        public override bool Equals(StoreItemPizzaIngredientGroupOption other, out List<Tuple<string, string, string>> differece)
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

                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name", this.name, other?.name));
                }
                if (this.groupId != other?.groupId)
                {
                    differece.Add(new Tuple<string, string, string>("groupId", this.groupId.ToString(), other?.groupId.ToString()));
                }
                if (this.sizeTypeId != other?.sizeTypeId)
                {
                    differece.Add(new Tuple<string, string, string>("sizeTypeId", this.sizeTypeId.ToString(), other?.sizeTypeId.ToString()));
                }
                if (this.description != other?.description)
                {
                    differece.Add(new Tuple<string, string, string>("description", this.description, other?.description));
                }
                if (this.isNoTopping != other?.isNoTopping)
                {
                    differece.Add(new Tuple<string, string, string>("isNoTopping", this.isNoTopping.ToString(), other?.isNoTopping.ToString()));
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
        /// XOR of the same fields that Equals compares, where a null string counts as 0 and a null
        /// nullable value hashes to 0. Equal values in two fields cancel, e.g. groupId 5 and
        /// displayOrder 5 give 5 ^ 5 = 0 for that pair.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.name?.GetHashCode() ?? 0) ^
                this.groupId.GetHashCode() ^
                (this.description?.GetHashCode() ?? 0) ^
                this.isNoTopping.GetHashCode() ^
                this.sizeTypeId.GetHashCode() ^
                this.displayOrder.GetHashCode();
        }
    }
}
