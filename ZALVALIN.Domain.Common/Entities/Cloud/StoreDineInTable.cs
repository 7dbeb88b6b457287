/*
 * Represents a dine-in table in a store, belonging to a table group and having a shape, seat
 * count, description and display order. It owns its side rows and its feature mappings. Equality
 * and the difference report cover only name, seats, description, shapeId and displayOrder. The
 * hash code also mixes in groupId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreDineInTable : EntityBaseCloud<StoreDineInTable>
    {
        /// <summary>
        /// Both child sets start empty, so a new table can gain sides and features without null
        /// checks.
        /// </summary>
        public StoreDineInTable()
        {
            StoreDineInTableSides = new HashSet<StoreDineInTableSide>();
            StoreDineInTableFeatureMappings = new HashSet<StoreDineInTableFeatureMapping>();
        }

        public int? storeId { get; set; }
        public int? groupId { get; set; }
        public int? shapeId { get; set; }
        public string name { get; set; }
        public string normalizedName { get; set; }
        public int? seats { get; set; }
        public string description { get; set; }
        public int? displayOrder { get; set; }
        [ForeignKey("shapeId")]
        public virtual DineInTableShape DineInTableShape { get; set; }
        [ForeignKey("groupId")]
        public virtual StoreDineInTableGroup StoreDineInTableGroup { get; set; }
        [ForeignKey("storeId")]
        public virtual Store Store { get; set; }
        public virtual ICollection<StoreDineInTableSide> StoreDineInTableSides { get; set; }
        public virtual ICollection<StoreDineInTableFeatureMapping> StoreDineInTableFeatureMappings { get; set; }

        /// <summary>
        /// storeId and groupId are not compared, so tables in different groups with identical
        /// compared fields count as equal.
        /// </summary>
        public override bool Equals(StoreDineInTable other)
        {
            return this.name == other?.name
                && this.seats == other?.seats
                && this.description == other?.description
                && this.shapeId == other?.shapeId
                && this.displayOrder == other?.displayOrder;
        }

        /// <summary>
        /// A match returns true with differece null, and a null other gives the "Record"/"Removed"
        /// entry. Otherwise each differing field is added, with nullable numbers reported through
        /// ToString, for example seats 4 against null gives ("seats", "4", "").
        /// </summary>
        public override bool Equals(StoreDineInTable other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!this.Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name",
                    this.name, other?.name));
                }
                if (this.shapeId != other?.shapeId)
                {
                    differece.Add(new Tuple<string, string, string>("shapeId",
                    this.shapeId.ToString(), other?.shapeId.ToString()));
                }
                if (this.seats != other?.seats)
                {
                    differece.Add(new Tuple<string, string, string>("seats",
                        this.seats.ToString(), other?.seats.ToString()));
                }
                if (this.description != other?.description)
                {
                    differece.Add(new Tuple<string, string, string>("description",
                        this.description, other?.description));
                }
                if (this.displayOrder != other?.displayOrder)
                {
                    differece.Add(new Tuple<string, string, string>("displayOrder",
                        this.displayOrder.ToString(), other?.displayOrder.ToString()));
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// XOR of the group, name, shape, seats, description and order hashes, with a null string
        /// contributing 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.groupId.GetHashCode()
                ^ (this.name?.GetHashCode() ?? 0)
                ^ this.shapeId.GetHashCode()
                ^ this.seats.GetHashCode()
                ^ (this.description?.GetHashCode() ?? 0)
                ^ this.displayOrder.GetHashCode();
        }
    }
}
