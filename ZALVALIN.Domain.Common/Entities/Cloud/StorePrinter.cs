/*
 * Holds a store printer: name, default flag, address, required model and type ids, an optional
 * station id, and the item-printer links that point to it. Equals compares those six values and
 * the hash XORs the same six, so equal printers hash alike. storeId and the Store navigation play
 * no part in either. The out overload builds on Equals and lists each differing field as (field,
 * this value, other value), or one Record/Removed entry when other is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using ZALVALIN.Domain.Common.Entities.Cloud;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StorePrinter : EntityBaseCloud<StorePrinter>
    {

        public int? storeId { get; set; }
        public string name { get; set; }
        public bool? isDefault { get; set; }
        public string ipAddress { get; set; }
        public int modelId { get; set; }
        [ForeignKey("modelId")]
        public PrinterModel PrinterModel { get; set; }
        /// <summary>
        /// Nullable, so a printer may exist without being assigned to a station.
        /// </summary>
        public int? stationId { get; set; }
        [ForeignKey("stationId")]
        public StoreModuleStation Station { get; set; }
        public int typeId { get; set; }
        [ForeignKey("typeId")]
        public PrinterType PrinterType { get; set; }
        public virtual ICollection<StoreItemPrinter> StoreItemPrinters { get; set; }

        #region Interface Implementation

        public override bool Equals(StorePrinter other)
        {
            // modelId is a plain int, so comparing it with other?.modelId is false when other is
            // null. A null other is never equal, even if every nullable field here is null.
            if (this.name == other?.name
                 && this.isDefault == other?.isDefault
                 && this.ipAddress == other?.ipAddress
                 && this.modelId == other?.modelId
                 && this.stationId == other?.stationId
                 && this.typeId == other?.typeId
             )
            {
                return true;
            }
            return false;
        }

        public override bool Equals(StorePrinter other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name", this.name, other?.name));
                }
                if (this.isDefault != other?.isDefault)
                {
                    // A null isDefault prints as an empty string, e.g. ("isDefault", "", "True").
                    differece.Add(new Tuple<string, string, string>("isDefault", this.isDefault.ToString(), other?.isDefault.ToString()));
                }
                if (this.ipAddress != other?.ipAddress)
                {
                    differece.Add(new Tuple<string, string, string>("ipAddress", this.ipAddress?.ToString(), other?.ipAddress?.ToString()));
                }
                if (this.modelId != other?.modelId)
                {
                    differece.Add(new Tuple<string, string, string>("modelId", this.modelId.ToString(), other?.modelId.ToString()));
                }
                if (this.stationId != other?.stationId)
                {
                    differece.Add(new Tuple<string, string, string>("stationId", this.stationId.ToString(), other?.stationId.ToString()));
                }
                if (this.typeId != other?.typeId)
                {
                    differece.Add(new Tuple<string, string, string>("typeId", this.typeId.ToString(), other?.typeId.ToString()));
                }
                return false;
            }
            return true;

        }

        public override int GetHashCode()
        {
            // Each null member contributes 0. Because of XOR, two members holding the same value
            // cancel out, e.g. modelId 2 and typeId 2 together add nothing to the hash.
            return (name?.GetHashCode() ?? 0) ^ isDefault.GetHashCode()
                 ^ (ipAddress?.GetHashCode() ?? 0)
                 ^ modelId.GetHashCode()
                 ^ stationId.GetHashCode()
                 ^ typeId.GetHashCode();
        }

        public virtual Store Store { get; set; }

        #endregion

    }

}
