/*
 * Holds a store's discount: its rate, rate type, time window, code and level, with links to staff
 * access levels through StoreDiscountAccessLevel. Equals compares name, rate, startTime, endTime
 * and description. On a mismatch, the out overload records one tuple (field, this value, other
 * value) for each of those five fields that differs. GetHashCode uses discountTypeId, rateTypeId,
 * name and rate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud;
public class StoreDiscount : EntityBaseCloud<StoreDiscount>
{
    public int? storeId { get; set; }
    public string? name { get; set; }
    public string? NormalizedName { get; set; }
    public string? description { get; set; }
    /// <summary>
    /// Mapped to a decimal column with two digits after the point.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal? rate { get; set; }
    public int? rateTypeId { get; set; }
    public int? discountTypeId { get; set; }
    /// <summary>
    /// Compared with the lifted == operator, so two nulls are equal and a null never equals a set
    /// time.
    /// </summary>
    public TimeSpan? startTime { get; set; }
    public TimeSpan? endTime { get; set; }
    public int? displayOrder { get; set; }
    public string? code { get; set; }
    public int discountLevel { get; set; }

    //Include

    public virtual RateType?   RateType { get; set; }

    //Select
    public virtual ICollection<StoreDiscountAccessLevel>? StoreDiscountAccessLevels { get; set; }
    public virtual Store? Store { get; set; }

    public override bool Equals(StoreDiscount? other)
    {
        // Decimal equality ignores trailing zeros, so rates 10.0 and 10.00 count as equal and
        // produce no difference entry.
        var isCommonEqual = name == other?.name &&
                            rate == other?.rate &&
                            startTime == other?.startTime &&
                            endTime == other?.endTime &&
                            description == other?.description;

        return isCommonEqual;
    }

    public override bool Equals(StoreDiscount? other, out List<Tuple<string, string, string>>? differece)
    {
        differece = null;
        // Checked before Equals, because Equals(null) returns true when this record's name, rate,
        // both times and description are all null.
        if (other is null)
        {
            differece = new List<Tuple<string, string, string>>();
            differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
            return false;
        }
        else if (!Equals(other))
        {
            differece = new List<Tuple<string, string, string>>();
            if (name != other?.name)
            {
                differece.Add(new Tuple<string, string, string>("name", name, other?.name));
            }
            if (rate != other?.rate)
            {
                differece.Add(new Tuple<string, string, string>("rate", rate.ToString(), other?.rate.ToString()));
            }
            if (startTime != other?.startTime)
            {
                // TimeSpan text uses the constant format, so a start of half past eight is written
                // as 08:30:00.
                differece.Add(new Tuple<string, string, string>("startTime", startTime.ToString(), other?.startTime.ToString()));
            }

            if (endTime != other?.endTime)
            {
                differece.Add(new Tuple<string, string, string>("endTime", endTime.ToString(), other?.endTime.ToString()));
            }

            if (description != other?.description)
            {
                differece.Add(new Tuple<string, string, string>("description", description, other?.description));
            }
            return false;
        }
        return true;
    }

    public override int GetHashCode()
    {
        // XOR of four hashes, with nulls counting as 0. For example, discountTypeId 1, rateTypeId
        // 2 and a null name and rate give 1 ^ 2 = 3.
        return (discountTypeId?.GetHashCode() ?? 0) ^ (rateTypeId?.GetHashCode() ?? 0) ^ (name?.GetHashCode() ?? 0) ^ (rate?.GetHashCode() ?? 0);
    }
}
