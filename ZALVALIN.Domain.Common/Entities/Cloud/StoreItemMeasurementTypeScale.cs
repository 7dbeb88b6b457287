/*
 * Prices a store item per measurement scale, linking the item to a scale row with a two-decimal
 * unit price and an identifier string. itemId, scaleId and unitPrice alone decide equality, the
 * reported differences and the hash. Editing identifier therefore never registers as a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemMeasurementTypeScale : EntityBaseCloud<StoreItemMeasurementTypeScale>
    {
        public int? itemId { get; set; }
        public int? scaleId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        public string identifier { get; set; }
        [ForeignKey("scaleId")]
        public virtual ItemMeasurementTypeScale ItemMeasurementTypeScale { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        public override bool Equals(StoreItemMeasurementTypeScale other)
        {
            return itemId == other?.itemId && scaleId == other?.scaleId && unitPrice == other?.unitPrice;
        }
        /// <summary>
        /// A null other returns false with the GetRecordRemoved entry. Otherwise each mismatch adds
        /// a tuple; for example, scaleId 1 vs 2 and unitPrice 5.00 vs null give (scaleId, 1, 2) and
        /// (unitPrice, 5.00, empty string).
        /// </summary>
        public override bool Equals(StoreItemMeasurementTypeScale other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(GetRecordRemoved());
                return false;
            }
            else if (!Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (itemId != other?.itemId)
                    differece.Add(new Tuple<string, string, string>($"itemId", $"{itemId}", $"{other?.itemId}"));
                if (scaleId != other?.scaleId)
                    differece.Add(new Tuple<string, string, string>($"scaleId", $"{scaleId}", $"{other?.scaleId}"));
                if (unitPrice != other?.unitPrice)
                    differece.Add(new Tuple<string, string, string>($"unitPrice", $"{unitPrice}", $"{other?.unitPrice}"));

                return false;
            }
            return true;
        }
        /// <summary>
        /// XOR of the three compared fields; a null id or price contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return itemId.GetHashCode() ^ scaleId.GetHashCode() ^ unitPrice.GetHashCode();
        }
    }
}
