/*
 * Links one dine-in table to one feature through nullable ids. Equality looks only at the id pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDineInTableFeatureMapping : EntityBaseCloud<StoreDineInTableFeatureMapping>
    {
        public int? tableId { get; set; }

        public int? featureId { get; set; }

        [ForeignKey("tableId")]
        public virtual StoreDineInTable StoreDineInTable { get; set; }

        [ForeignKey("featureId")]
        public virtual StoreDineInTableFeature StoreDineInTableFeature { get; set; }

        public override bool Equals(StoreDineInTableFeatureMapping other)
        {
            return this.tableId == other?.tableId
                && this.featureId == other?.featureId;
        }

        /// <summary>
        /// No per-field tuples are ever produced here. differece stays null unless other is null,
        /// in which case it holds the "Record"/"Removed" entry. The result always comes from the
        /// plain Equals, which, with a null other, is true only when both tableId and featureId on
        /// this mapping are null.
        /// </summary>
        public override bool Equals(StoreDineInTableFeatureMapping other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
            }
            return this.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode()
                ^ this.featureId.GetHashCode()
                ^ this.tableId.GetHashCode();
        }
    }
}
