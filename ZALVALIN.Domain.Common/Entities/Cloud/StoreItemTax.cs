/*
 * Links one store item to one store tax through two nullable ids, each with a matching navigation
 * property, and supplies the comparison methods the base class requires. Plain equality looks only
 * at the two ids. The out overload builds on it and reports each differing id as a (field, this
 * value, other value) triple. When the other record is null, it reports a single entry from
 * GetRecordRemoved instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using ZALVALIN.Domain.Common;


namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemTax:EntityBaseCloud<StoreItemTax>
    {
        public int? itemId { get; set; }
        public int? taxId { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        [ForeignKey("taxId")]
        public virtual StoreTax StoreTax { get; set; }

        public override bool Equals(StoreItemTax other)
        {
            // Both ids are int?, so two links with no item and no tax count as equal, because null
            // == null is true.
            return this.itemId == other.itemId && this.taxId == other?.taxId;
        }

        public override bool Equals(StoreItemTax other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            // A null other is read as a removed record. This check has to come before the Equals
            // call, which reads other.itemId without a null guard.
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(GetRecordRemoved());
                return false;
            }
            else if (!Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.itemId != other?.itemId)
                {
                    // A null id prints as an empty string, e.g. itemId null against 5 gives
                    // ("itemId", "", "5").
                    differece.Add(new Tuple<string, string, string>("itemId", this.itemId.ToString(), other?.itemId.ToString()));
                }
                if (this.taxId != other?.taxId)
                {
                    differece.Add(new Tuple<string, string, string>("taxId", this.taxId.ToString(), other?.taxId.ToString()));
                }
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // A null id hashes to 0. Because XOR cancels equal values, a link with itemId 3 and
            // taxId 3 hashes to 0, and swapping the two ids gives the same hash.
            return itemId.GetHashCode() ^ taxId.GetHashCode();
        }
    }
}
