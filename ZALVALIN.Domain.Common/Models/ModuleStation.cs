/*
 * Describes one POS station: its id and sync id, module and store links, device and server
 * identifiers, IP address, server and activation flags, activation time, store name and server IP.
 */
using System;

namespace ZALVALIN.Domain.Common.Models
{
    public class ModuleStation
    {
        public int id { get; set; }
        public string syncId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string moduleId { get; set; }

        public int PosModuleId { get; set; }
        public int StoreId { get; set; }
        public string StoreSyncId { get; set; }

        public string moduleName { get; set; }
        public string deviceId { get; set; }
        public string ServerUDID { get; set; }
        public string ipAddress { get; set; }
        /// <summary>
        /// Set separately from ipAddress; nothing here keeps the two consistent.
        /// </summary>
        public bool hasIPAddress { get; set; }

        public bool isServer { get; set; }
        public bool isActive { get; set; }
        public bool isActivated { get; set; }
        public bool IsSelected { get; set; }
        public DateTime? ActivatedOn { get; set; }
        public string StoreName { get; set; }
        public string ServerIP { get; set; }
    }
}
