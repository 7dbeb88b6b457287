/*
 * Defines a tax a store can apply: name, description, a rate kept to two decimal places, a rate
 * type and a display order. Items are linked to it through StoreItemTax rows. storeId,
 * NormalizedName and the navigations are kept out of JSON and data-contract output, and itemId,
 * rateTypeName and createdByName are NotMapped. Equals compares name, description, rate type id
 * and name, rate and display order. The hash XORs those same six values, and the out overload
 * lists each one that differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    /// <summary>
    /// Pins the table name to "StoreTax" instead of leaving it to the context's naming convention.
    /// </summary>
    [Table("StoreTax")]
    public class StoreTax : EntityBaseCloud<StoreTax>
    {
        #region Props


        [JsonIgnore]
        [IgnoreDataMember]
        public int? storeId { get; set; }
        public string name { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public string NormalizedName { get; set; }
        public string description { get; set; }

        /// <summary>
        /// The decimal(18,2) column keeps two decimal places, so a rate read back from storage has
        /// scale 2, e.g. 7.50.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal? rate { get; set; }

        /// <summary>
        /// NotMapped, so it only travels on the in-memory object and is never saved.
        /// </summary>
        [NotMapped]
        public string itemId { get; set; }

        [NotMapped]
        public string rateTypeName { get; set; }
        public int? rateTypeId { get; set; }
        public int? displayOrder { get; set; }
        [NotMapped]
        public string createdByName { get; set; }
        #endregion

        #region Associations
      
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual RateType RateType { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemTax> StoreItemTaxes { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Store Store { get; set; }
        #endregion

        #region Interface Implementation

        public override bool Equals(StoreTax other)
        {
            // rateTypeName is NotMapped but still compared, so two taxes that differ only in that
            // display text count as different. NormalizedName, storeId and itemId are left out.
            // With a null other, a tax whose six compared fields are all null counts as equal.
            if (this.name == other?.name
                && this.description == other?.description
                && rateTypeId == other?.rateTypeId
                && rate == other?.rate
                && rateTypeName == other?.rateTypeName
                && this.displayOrder == other?.displayOrder
              )
            {
                return true;
            }
            return false;
        }

        public override bool Equals(StoreTax other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            // Handles the removed-record case before calling Equals, so a null other is reported
            // as a removal rather than reaching that comparison.
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name", this.name, other?.name));
                }
                if (this.description != other?.description)
                {
                    differece.Add(new Tuple<string, string, string>("description", this.description, other?.description));
                }
                if (this.rateTypeId != other?.rateTypeId)
                {
                    differece.Add(new Tuple<string, string, string>("rateTypeId", this.rateTypeId.ToString(), other?.rateTypeId.ToString()));
                }
                if (this.rateTypeName != other?.rateTypeName)
                {
                    differece.Add(new Tuple<string, string, string>("rateTypeName", this.rateTypeName, other?.rateTypeName));
                }
                // Decimal equality ignores scale, so a rate of 7.5 against a stored 7.50 is equal
                // and adds no entry here.
                if (this.rate != other?.rate)
                {
                    // A null rate prints as an empty string, e.g. ("rate", "", "7.50").
                    differece.Add(new Tuple<string, string, string>("rate", this.rate.ToString(), other?.rate.ToString()));
                }
                if (this.displayOrder != other?.displayOrder)
                {
                    differece.Add(new Tuple<string, string, string>("displayOrder", this.displayOrder.ToString(), other?.displayOrder.ToString()));
                }
                return false;
            }
            return true;

        }

        public override int GetHashCode()
        {
            // Null strings and null nullable values each add 0. Decimal hashing follows decimal
            // equality, so 7.5 and 7.50 give the same hash.
            return (name?.GetHashCode() ?? 0)
                 ^ (description?.GetHashCode() ?? 0)
                 ^ (rateTypeName?.GetHashCode() ?? 0)
                 ^ rateTypeId.GetHashCode()
                 ^ rate.GetHashCode()
                 ^ displayOrder.GetHashCode();
        }

        #endregion

    }

}
