/*
 * Root base for every entity, supplying an int Id that is hidden from JSON and data-contract
 * serialization.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public abstract class EntityBase
    {
        [JsonIgnore]
        [IgnoreDataMember]
        public int Id { get; set; }
    }
}
