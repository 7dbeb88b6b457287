/*
 * Describes one device station under a store module: its device id, address, server flag, name and
 * description, setup and activation timestamps, and the store and printers attached to it.
 * Equality looks only at isServer, name, description and ipAddress. Device id, module, store and
 * activation fields can therefore change without the record counting as different. The out
 * overload lists each of those four fields that differs as a (field, this value, other value)
 * triple, or one Record/Removed entry when other is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class StoreModuleStation : EntityBaseCloud<StoreModuleStation>
    {

        public string deviceId { get; set; }

        public string ipAddress { get; set; }

        /// <summary>
        /// A plain bool that defaults to false, so a station is not a server unless this is set.
        /// </summary>
        public bool isServer { get; set; } = false;

        public string name { get; set; }

        public string description { get; set; }

        public int moduleId { get; set; }

        [ForeignKey("moduleId")]
        public StoreModule Module { get; set; }

        public bool? IsSetupInProgress {get; set; }
        public DateTime? SetupInProgressWhen {get; set; }
        public bool? IsActivated {get; set; }
        public DateTime? ActivatedON {get; set; }
        public DateTime? DeActivatedOn {get; set; }

        public int storeId { get; set; }

        public Store Store { get; set; }
        public virtual ICollection<StorePrinter> StorePrinters { get; set; }

        #region Interface Implementation

        public override bool Equals(StoreModuleStation other)
        {
            // isServer is a plain bool, so comparing it with a null other?.isServer is false. A
            // null other therefore never compares equal.
            if (this.isServer == other?.isServer
                && this.name == other?.name
                && this.description == other?.description && this.ipAddress == other?.ipAddress)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(StoreModuleStation other, out List<Tuple<string, string, string>> differece)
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
                if (this.ipAddress != other?.ipAddress)
                {
                    differece.Add(new Tuple<string, string, string>("ipAddress", this.ipAddress?.ToString(), other?.ipAddress?.ToString()));
                }
                if (this.isServer != other?.isServer)
                {
                    // A bool prints as "True" or "False", e.g. ("isServer", "False", "True").
                    differece.Add(new Tuple<string, string, string>("isServer", this.isServer.ToString(), other?.isServer.ToString()));
                }
                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name", this.name?.ToString(), other?.name?.ToString()));
                }
                if (this.description != other?.description)
                {
                    differece.Add(new Tuple<string, string, string>("description", this.description?.ToString(), other?.description?.ToString()));
                }

                return false;
            }
            return true;

        }

        public override int GetHashCode()
        {
            // Only isServer and name feed the hash. Both are among the fields Equals compares, so
            // stations that are equal always hash alike. A null name adds 0.
            return this.isServer.GetHashCode() ^ (this.name?.GetHashCode() ?? 0);
        }

       

        #endregion
    }

}
