/*
 * Describes one store module with its activation state and activation and deactivation times.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class StoreModuleViewModel
    {
        /// <summary>
        /// The numeric id is skipped by both data-contract and System.Text.Json serialization, so
        /// only ModuleId reaches serialized output.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        public int id { get; set; }
        public string ModuleId { get; set; }

        public string ModuleName { get; set; }

        public bool IsActivated { get; set; }

        public DateTime? ActivatedON { get; set; }

        public DateTime? DeActivatedOn { get; set; }
    }
}
