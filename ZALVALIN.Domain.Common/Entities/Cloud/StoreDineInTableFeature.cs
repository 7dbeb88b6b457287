/*
 * Represents a named dine-in table feature for a store. Features can nest through featureParentId.
 * Tables are linked to features via StoreDineInTableFeatureMapping rows. Equality and the
 * difference report use only name and displayOrder, and the hash uses the same two fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDineInTableFeature : EntityBaseCloud<StoreDineInTableFeature>
    {
        public int? storeId { get; set; }

        public string? name { get; set; }

        public string? normalizedName { get; set; }

        public int? featureParentId { get; set; }

        public int displayOrder { get; set; }

        public virtual ICollection<StoreDineInTableFeatureMapping> StoreDineInTableFeatureMappings { get; set; }
        public virtual ICollection<StoreDineInTableFeature> StoreDineInTableFeatures { get; set; }

        /// <summary>
        /// Self-reference: featureParentId points at another feature of the same type; it is
        /// nullable, so a feature may have no parent.
        /// </summary>
        [ForeignKey("featureParentId")]
        public virtual StoreDineInTableFeature StoreDineInTableFeatureParent { get; set; }

        public virtual Store Store { get; set; }

        /// <summary>
        /// displayOrder is a plain int, so with a null other it lifts to null and the comparison
        /// fails.
        /// </summary>
        public override bool Equals(StoreDineInTableFeature other)
        {
            return this.name == other?.name
                && this.displayOrder == other?.displayOrder;
        }

        public override bool Equals(StoreDineInTableFeature other, out List<Tuple<string, string, string>> differece)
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
                    differece.Add(new Tuple<string, string, string>("name",
                    this.name, other?.name));
                }
                if (this.displayOrder != other?.displayOrder)
                {
                    differece.Add(new Tuple<string, string, string>("displayOrder",
                        this.displayOrder.ToString(), other?.displayOrder.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the name hash (0 when null) with the displayOrder hash by XOR.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.name?.GetHashCode() ?? 0)
                ^ this.displayOrder.GetHashCode();
        }
    }
}
