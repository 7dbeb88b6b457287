/*
 * Defines a store's menu item: columns for its own data, some properties that are kept only in
 * memory or hidden from serializers, and navigations to its store, group, item type, measurement
 * type and many per-item detail collections. Change detection uses ten fields: name, the three
 * flags, the two times, recipe, additional info, group id and item code. The plain Equals decides
 * whether those ten match, the overload with an out list reports which of them differ, and
 * GetHashCode mixes the same ten so equal items hash alike. Prices, display order, image path and
 * the other properties take no part in any of the three.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItem : EntityBaseCloud<StoreItem>
    {
        /// <summary>
        /// Not mapped to a column, so this string identifier lives only in memory or in transfer
        /// payloads and is never persisted.
        /// </summary>
        [NotMapped]
        public string ItemId { get; set; } // for Id assignment and identification purpose
        public int? groupId { get; set; }
        /// <summary>
        /// Not persisted; only groupId is stored, so setting this name alone does not move the item
        /// to another group.
        /// </summary>
        [NotMapped]
        public string groupName { get; set; } // only for group's record fetching purpose
        public string name { get; set; }
        /// <summary>
        /// Persisted but excluded from both JSON and data-contract serialization, so payloads
        /// neither show nor set it.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public string normalizedName { get; set; }
        public bool? isTaxable { get; set; }
        public int? displayOrder { get; set; }
        public int? itemType { get; set; }
        public bool? isPacked { get; set; }
        public int? measurementType { get; set; }
        public TimeSpan? cookingTime { get; set; }
        /// <summary>
        /// Neither unitPrice nor quatity below is persisted, and neither takes part in equality or
        /// hashing, so changing them is never reported as a difference.
        /// </summary>
        [NotMapped]
        public decimal unitPrice { get; set; }
        [NotMapped]
        public int quatity { get; set; }
        /// <summary>
        /// Serialized under the JSON name packingTime, while the difference entry further down
        /// still labels it packingServingTime.
        /// </summary>
        [JsonPropertyName("packingTime")]
        public TimeSpan? packingServingTime { get; set; }

        [JsonPropertyName("recipe")]
        public string recipeIngrediants { get; set; }
        [JsonPropertyName("addInfo")]
        public string additionalInfo { get; set; }
        public string itemCode { get; set; }
        public bool? isDiscounted { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Hidden from both serializers, so payloads carry no store link.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public int? storeId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Store Store { get; set; }
        /// <summary>
        /// measurementType, itemType and groupId are each named as foreign keys, so changing one of
        /// those ints repoints the matching navigation.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("measurementType")]
        public virtual ItemMeasurementType ItemMeasurementType { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("itemType")]
        public virtual ItemType ItemType1 { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("groupId")]
        public virtual StoreItemGroup StoreItemGroup { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemDefaultPizzaSize> StoreItemDefaultPizzaSizes { get; set; }
        /// <summary>
        /// This is the only collection here without the ignore attributes, so a serialized item
        /// includes its scale rows whenever they are loaded.
        /// </summary>
        public virtual ICollection<StoreItemMeasurementTypeScale> StoreItemMeasurementTypeScales { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemMeasurementTypeSize> StoreItemMeasurementTypeSizes { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemMeasurementTypeWeight> StoreItemMeasurementTypeWeights { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemMeasurementTypeNumber> StoreItemMeasurementTypeNumbers { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemPriceDetail> StoreItemPriceDetails { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemPriceSchedule> StoreItemPriceSchedules { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemDefaultPizzaIngredient> StoreItemDefaultPizzaIngredients { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemComboMapping> StoreItemComboMappings { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemModifier> StoreItemModifiers { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemPrinter> StoreItemPrinters { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemTax> StoreItemTaxes { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItemRecipe> StoreItemRecipes { get; set; }
        /// <summary>
        /// Each operand is a nullable or a string compared with ==. Values match when both are null
        /// or both hold equal values, and strings compare by ordinal content, so a case-only edit
        /// counts as a change.
        /// </summary>
        public override bool Equals(StoreItem other)
        {
            return name == other?.name &&
                isTaxable == other?.isTaxable && isPacked == other?.isPacked && isDiscounted == other?.isDiscounted &&
                cookingTime == other?.cookingTime && packingServingTime == other?.packingServingTime &&
                recipeIngrediants == other?.recipeIngrediants && additionalInfo == other?.additionalInfo &&
                groupId == other?.groupId && itemCode == other?.itemCode;
        }
        /// <summary>
        /// Returns true with differece left null when the items match. For a null other it returns
        /// false with a single Record/Removed entry. Otherwise it returns false with one (field,
        /// this value, other value) tuple per differing field. Example: name Pizza vs Pasta and
        /// isTaxable true vs null yield (name, Pizza, Pasta) and (isTaxable, True, empty string).
        /// </summary>
        public override bool Equals(StoreItem other, out List<Tuple<string, string, string>> differece)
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
                // Each check repeats one comparison from Equals. A field added there needs a check
                // here too, or this method would return false with no entry naming it.
                if (name != other?.name)
                    differece.Add(new Tuple<string, string, string>($"name", name, other?.name));
                if (isTaxable != other?.isTaxable)
                    differece.Add(new Tuple<string, string, string>($"isTaxable", $"{isTaxable}", $"{other?.isTaxable}"));
                if (isPacked != other?.isPacked)
                    differece.Add(new Tuple<string, string, string>($"isPacked", $"{isPacked}", $"{other?.isPacked}"));
                if (isDiscounted != other?.isDiscounted)
                    differece.Add(new Tuple<string, string, string>($"isDiscounted", $"{isDiscounted}", $"{other?.isDiscounted}"));
                if (cookingTime != other?.cookingTime)
                    differece.Add(new Tuple<string, string, string>($"cookingTime", $"{cookingTime}", $"{other?.cookingTime}"));
                if (packingServingTime != other?.packingServingTime)
                    differece.Add(new Tuple<string, string, string>($"packingServingTime", $"{packingServingTime}", $"{other?.packingServingTime}"));
                if (recipeIngrediants != other?.recipeIngrediants)
                    differece.Add(new Tuple<string, string, string>($"recipeIngrediants", recipeIngrediants, other?.recipeIngrediants));
                if (additionalInfo != other?.additionalInfo)
                    differece.Add(new Tuple<string, string, string>($"additionalInfo", additionalInfo, other?.additionalInfo));
                if (groupId != other?.groupId)
                    differece.Add(new Tuple<string, string, string>($"groupId", $"{groupId}", $"{other?.groupId}"));
                if (itemCode != other?.itemCode)
                    differece.Add(new Tuple<string, string, string>($"itemCode", itemCode, other?.itemCode));
                return false;
            }
            return true;
        }
        /// <summary>
        /// XORs the ten compared fields, with null strings and null nullables contributing 0, so
        /// items that are equal produce the same hash. XOR cancels repeats: isTaxable and isPacked
        /// both true give 1 ^ 1 = 0, the same as both being null.
        /// </summary>
        public override int GetHashCode()
        {
            return ((name?.GetHashCode() ?? 0) ^ isTaxable.GetHashCode() ^ isPacked.GetHashCode() ^ isDiscounted.GetHashCode() ^
                cookingTime.GetHashCode() ^ packingServingTime.GetHashCode() ^ (recipeIngrediants?.GetHashCode() ?? 0) ^ groupId.GetHashCode() ^
                (itemCode?.GetHashCode() ?? 0) ^ (additionalInfo?.GetHashCode() ?? 0));
        }
    }
}
