/*
 * Holds a store item's default pizza size, with a customizable flag and base and unit prices
 * stored as decimal(18,2). Change comparison covers isCustomizable, basePrice and unitPrice only.
 * itemId and sizeId serve as foreign keys and appear only in the hash, which XORs all five.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemDefaultPizzaSize : EntityBaseCloud<StoreItemDefaultPizzaSize>
    {
        public int? itemId { get; set; }
        public bool? isCustomizable { get; set; }
        public int? sizeId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? basePrice { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        [ForeignKey("sizeId")]
        public virtual StoreItemPizzaSize StoreItemPizzaSize { get; set; }
        public override bool Equals(StoreItemDefaultPizzaSize other)
        {
            // Decimal equality is by value, so 9.5 and 9.50 match. A null price matches only
            // another null.
            return isCustomizable == other?.isCustomizable &&
                basePrice == other?.basePrice && unitPrice == other?.unitPrice;
        }
        /// <summary>
        /// A null other gives false and a Record/Removed entry. A mismatch gives false and one
        /// entry per differing field; for example, unitPrice 10.00 vs 12.50 adds (unitPrice, 10.00,
        /// 12.50), formatted in the current culture. A full match gives true with differece null.
        /// </summary>
        public override bool Equals(StoreItemDefaultPizzaSize other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>($"Record", $"Removed", $"Removed"));
                return false;
            }
            else if (!Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (isCustomizable != other?.isCustomizable)
                    differece.Add(new Tuple<string, string, string>($"isCustomizable", $"{isCustomizable}", $"{other?.isCustomizable}"));
                if (basePrice != other?.basePrice)
                    differece.Add(new Tuple<string, string, string>($"basePrice", $"{basePrice}", $"{other?.basePrice}"));
                if (unitPrice != other?.unitPrice)
                    differece.Add(new Tuple<string, string, string>($"unitPrice", $"{unitPrice}", $"{other?.unitPrice}"));
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            return (itemId.GetHashCode() ^ isCustomizable.GetHashCode() ^ sizeId.GetHashCode() ^
                basePrice.GetHashCode() ^ unitPrice.GetHashCode());
        }
    }
}
