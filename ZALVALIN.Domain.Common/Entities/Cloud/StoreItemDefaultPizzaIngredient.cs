/*
 * Links a store item to a pizza ingredient option size as one of its default ingredients. Only
 * optionSizeId counts as a change. Equals compares it alone, and the out overload reports
 * Record/Removed for a null other or one optionSizeId entry on a mismatch. GetHashCode also mixes
 * in itemId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemDefaultPizzaIngredient : EntityBaseCloud<StoreItemDefaultPizzaIngredient>
    {
        public int? itemId { get; set; }
        public int? optionSizeId { get; set; }

        [ForeignKey("itemId")]
        public virtual StoreItem StoreItem { get; set; }

        [ForeignKey("optionSizeId")]
        public virtual StoreItemPizzaIngredientGroupOptionSize StoreItemPizzaIngredientGroupOptionSize { get; set; }
        public override bool Equals(StoreItemDefaultPizzaIngredient other)
        {
            return optionSizeId == other?.optionSizeId;
        }
        /// <summary>
        /// Example: optionSizeId 4 against 7 returns false and one tuple (optionSizeId, 4, 7). A
        /// null id prints as an empty string, and a match returns true with differece null.
        /// </summary>
        public override bool Equals(StoreItemDefaultPizzaIngredient other, out List<Tuple<string, string, string>> differece)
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
                if (optionSizeId != other?.optionSizeId)
                    differece.Add(new Tuple<string, string, string>($"optionSizeId", $"{optionSizeId}", $"{other?.optionSizeId}"));
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            return itemId.GetHashCode() ^ optionSizeId.GetHashCode();
        }
    }
}
