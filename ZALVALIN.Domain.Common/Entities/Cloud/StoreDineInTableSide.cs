/*
 * Records how many seats are on one side of a dine-in table, linking the table to one side of its
 * shape. The inherited audit members are left out of the database mapping. Equality compares
 * tableId, shapeSideId and seats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreDineInTableSide : EntityBaseCloud<StoreDineInTableSide>
{
    public int? tableId { get; set; }
    public int? shapeSideId { get; set; }
    public int? seats { get; set; }

    /// <summary>
    /// NotMapped keeps this inherited creation data, and the user link below, out of this entity's
    /// table.
    /// </summary>
    [NotMapped]
    public override DateTime? CreatedOn { get; set; }

    [NotMapped]
    public override int? CreatedBy { get; set; }

    [NotMapped]
    public override User? User { get; set; }

    [ForeignKey(nameof(shapeSideId))]
    public virtual DineInTableShapeSide? DineInTableShapeSide { get; set; }

    [ForeignKey(nameof(tableId))]
    public virtual StoreDineInTable? StoreDineInTable { get; set; }

    public override bool Equals(StoreDineInTableSide? other)
    {
        var isCommonEqual = tableId == other?.tableId &&
                            shapeSideId == other?.shapeSideId &&
                            seats == other?.seats;

        return isCommonEqual;
    }

    public override bool Equals(StoreDineInTableSide? other, out List<Tuple<string, string, string>>? differece)
    {
        differece = null;
        // Only a null other fills the difference list, with one Removed entry. The return value
        // still comes from Equals, which returns true for null when all three fields here are
        // null.
        if (other is null)
        {
            differece = new List<Tuple<string, string, string>>();
            differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
        }
        return Equals(other);
    }

    public override int GetHashCode()
    {
        // Includes Id along with the three compared fields; a null field adds 0 to the XOR.
        return Id.GetHashCode() ^
            (tableId?.GetHashCode() ?? 0) ^
            (shapeSideId?.GetHashCode() ?? 0) ^
            (seats?.GetHashCode() ?? 0);
    }
}
