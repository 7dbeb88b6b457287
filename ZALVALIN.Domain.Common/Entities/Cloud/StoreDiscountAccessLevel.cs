/*
 * Links one discount to one staff access level, one row for each pairing. Equality compares both
 * ids. The out overload reports a Removed entry when other is null and otherwise lists each
 * differing id as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreDiscountAccessLevel: EntityBaseCloud<StoreDiscountAccessLevel>
{
    public int? discountId { get; set; }
    public int? accessLevelId { get; set; }

    //Include
    [ForeignKey(nameof(accessLevelId))]
    public virtual StaffAccessLevel? StaffAccessLevel { get; set; }

    [ForeignKey(nameof(discountId))]
    public virtual StoreDiscount? StoreDiscount { get; set; }


    public override bool Equals(StoreDiscountAccessLevel? other)
    {
        // Both ids must match; because they are nullable ints, two nulls count as equal.
        var isCommonEqual = discountId == other?.discountId &&
                            accessLevelId == other?.accessLevelId;

        return isCommonEqual;
    }

    public override bool Equals(StoreDiscountAccessLevel? other, out List<Tuple<string, string, string>>? differece)
    {
        differece = null;
        // Handled first, because Equals(null) returns true when both ids here are null.
        if (other is null)
        {
            differece = new List<Tuple<string, string, string>>();
            differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
            return false;
        }
        else if (!Equals(other))
        {
            differece = new List<Tuple<string, string, string>>();
            if (discountId != other?.discountId)
            {
                // The ids are written as decimal text, so discountId 7 against 9 yields the entry
                // (discountId, 7, 9).
                differece.Add(new Tuple<string, string, string>("discountId", discountId.ToString(), other?.discountId.ToString()));
            }
            if (accessLevelId != other?.accessLevelId)
            {
                differece.Add(new Tuple<string, string, string>("accessLevelId", accessLevelId.ToString(), other?.accessLevelId.ToString()));
            }
            return false;
        }
        return true;
    }

    public override int GetHashCode()
    {
        // XOR of the two ids, so discountId 5 with accessLevelId 5 gives 0, the same hash as two
        // nulls.
        return (discountId?.GetHashCode() ?? 0) ^ (accessLevelId?.GetHashCode() ?? 0) ;
    }

}
