/*
 * Stores a group of dine-in tables for a store, and a group can sit inside another group. It also
 * compares two versions of a group. Equals checks only name and displayOrder. The out overload
 * uses Equals and then lists which of those two fields differ. GetHashCode combines the same two
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreDineInTableGroup : EntityBaseCloud<StoreDineInTableGroup>
{
    public int? storeId { get; set; }
    public string? name { get; set; }
    public string? normalizedName { get; set; }
    /// <summary>
    /// Points at another group of this same type, so groups can nest; a null value leaves the group
    /// without a parent.
    /// </summary>
    public int? groupParentId { get; set; }
    public int? displayOrder { get; set; }

    //Select
    public virtual ICollection<StoreDineInTable>? StoreDineInTables { get; set; }
    public virtual ICollection<StoreDineInTableGroup>? StoreDineInTableGroupChildren { get; set; }

    [ForeignKey(nameof(groupParentId))]
    public virtual StoreDineInTableGroup? StoreDineInTableGroupParent { get; set; }
    public virtual Store? Store { get; set; }

    public override bool Equals(StoreDineInTableGroup? other)
    {
        var isCommonEqual = name == other?.name &&
                            displayOrder == other?.displayOrder;

        return isCommonEqual;
    }

    public override bool Equals(StoreDineInTableGroup? other, out List<Tuple<string, string, string>>? differece)
    {
        differece = null;
        // Null is handled before Equals is called, because Equals(null) compares each field
        // against null and returns true when this group's name and displayOrder are both null.
        if (other is null)
        {
            differece = new List<Tuple<string, string, string>>();
            differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
            return false;
        }
        else if (!Equals(other))
        {
            // Each tuple holds the field name, this record's value and the other record's value,
            // in that order.
            differece = new List<Tuple<string, string, string>>();
            if (name != other?.name)
            {
                differece.Add(new Tuple<string, string, string>("name", name, other?.name));
            }
            if (displayOrder != other?.displayOrder)
            {
                differece.Add(new Tuple<string, string, string>("displayOrder", displayOrder.ToString(), other?.displayOrder.ToString()));
            }

            return false;
        }
        return true;
    }

    public override int GetHashCode()
    {
        // XOR of the two hashes, with a null field counting as 0, so a null name with displayOrder
        // 3 gives 0 ^ 3 = 3.
        return (name?.GetHashCode() ?? 0) ^ (displayOrder?.GetHashCode() ?? 0);
    }
}
