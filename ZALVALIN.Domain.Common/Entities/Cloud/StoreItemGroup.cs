/*
 * Defines a store's item group: its name, display order, image, items background, a group type and
 * links to its items, store and parent. Equals compares only name and itemsBackground. The out
 * overload lists which of those two differ, or reports Record/Removed for a null other.
 * GetHashCode XORs those two with groupParentId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreItemGroup : EntityBaseCloud<StoreItemGroup>
    {
        /// <summary>
        /// Not persisted; this string id is carried only in memory or in transfer payloads.
        /// </summary>
        [NotMapped]
        public string itemId { get; set; }
        public string name { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public string normalizedName { get; set; }
        /// <summary>
        /// Hidden from both serializers, so a parent link can be neither read nor set through JSON.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public int? groupParentId { get; set; }
        public int? displayOrder { get; set; }
        public string ImagePath { get; set; }
        public string itemsBackground { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual ICollection<StoreItem> StoreItems { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("groupParentId")]
        public virtual ICollection<StoreItemGroup> groupParent { get; set; }
        /// <summary>
        /// Non-nullable, so every group carries a type id; an unset value defaults to 0.
        /// </summary>
        public int typeId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("typeId")]
        public virtual ItemGroupType ItemGroupType { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public int? storeId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Store Store { get; set; }
        /// <summary>
        /// Strings compare by ordinal content, so a case-only change in name or background counts
        /// as a difference.
        /// </summary>
        public override bool Equals(StoreItemGroup other)
        {
            return name == other?.name && itemsBackground == other?.itemsBackground;
        }
        public override bool Equals(StoreItemGroup other, out List<Tuple<string, string, string>> differece)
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
                if (name != other?.name)
                    differece.Add(new Tuple<string, string, string>($"name", name, other?.name));
                if (itemsBackground != other?.itemsBackground)
                    differece.Add(new Tuple<string, string, string>($"itemsBackground", itemsBackground, other?.itemsBackground));
                return false;
            }
            return true;
        }
        /// <summary>
        /// A null name or background contributes 0, and a null groupParentId hashes to 0 as well.
        /// </summary>
        public override int GetHashCode()
        {
            return groupParentId.GetHashCode() ^ (name?.GetHashCode() ?? 0) ^ (itemsBackground?.GetHashCode() ?? 0);
        }
    }
}
