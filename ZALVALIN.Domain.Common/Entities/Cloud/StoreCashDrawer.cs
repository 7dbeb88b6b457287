/*
 * Represents a named cash drawer that belongs to a store and is tied to one staff access record.
 * Equality and change detection use only the drawer name and staffAccessId. The difference
 * overload reports changes as (field, this value, other value) tuples, the same scheme the other
 * cloud entities use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreCashDrawer : EntityBaseCloud<StoreCashDrawer>
    {
        public string name { get; set; }
        public int storeId { get; set; }
        [ForeignKey("storeId")]
        public virtual Store Store { get; set; }
        public int staffAccessId { get; set; }
        [ForeignKey("staffAccessId")]
        public virtual StoreStaffAccess StoreStaffAccess { get; set; }

        /// <summary>
        /// storeId is not compared, so drawers with the same name and staff access in different
        /// stores count as equal. A null other lifts staffAccessId to a null int?, which makes the
        /// result false.
        /// </summary>
        public override bool Equals(StoreCashDrawer other)
        {
            return this.name == other?.name
                && this.staffAccessId == other?.staffAccessId;
        }

        /// <summary>
        /// Same contract as the other overloads: null differece on a match, a single
        /// "Record"/"Removed" entry for null, otherwise one tuple per differing field.
        /// </summary>
        public override bool Equals(StoreCashDrawer other, out List<Tuple<string, string, string>> differece)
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
                // Ints are reported as text, for example ("staffAccessId", "3", "5").
                if (this.staffAccessId != other?.staffAccessId)
                {
                    differece.Add(new Tuple<string, string, string>("staffAccessId",
                        this.staffAccessId.ToString(), other?.staffAccessId.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Built from the same two fields that Equals compares, so drawers that compare equal also
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.name?.GetHashCode() ?? 0)
                ^ this.staffAccessId.GetHashCode();
        }
    }
}
