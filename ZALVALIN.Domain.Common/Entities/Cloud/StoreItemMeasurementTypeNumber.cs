/*
 * Stores a unit price for a store item sold by a numeric measure, with the number and the price
 * kept to two decimal places, plus an identifier string. Change comparison covers itemId, number
 * and unitPrice, and identifier is ignored. GetHashCode XORs the same three fields so equal rows
 * hash alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemMeasurementTypeNumber : EntityBaseCloud<StoreItemMeasurementTypeNumber>
    {
        public int? itemId { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? number { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal? unitPrice { get; set; }
        public string identifier { get; set; }
        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }
        public override bool Equals(StoreItemMeasurementTypeNumber other)
        {
            return itemId == other?.itemId &&  number == other?.number && unitPrice == other?.unitPrice;
        }
        /// <summary>
        /// For a null other, the single entry comes from GetRecordRemoved. Otherwise each differing
        /// field adds (name, this value, other value); for example, number 2 vs 3 gives (number, 2,
        /// 3). A full match returns true with differece null.
        /// </summary>
        public override bool Equals(StoreItemMeasurementTypeNumber other, out List<Tuple<string, string, string>> differece)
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
                if (number != other?.number)
                    differece.Add(new Tuple<string, string, string>($"number", $"{number}", $"{other?.number}"));
                if (unitPrice != other?.unitPrice)
                    differece.Add(new Tuple<string, string, string>($"unitPrice", $"{unitPrice}", $"{other?.unitPrice}"));

                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            return  itemId.GetHashCode() ^ number.GetHashCode() ^ unitPrice.GetHashCode();
        }
    }
}
