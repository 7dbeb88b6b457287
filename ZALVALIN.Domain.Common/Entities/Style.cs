/*
 * Bottom of the chain: each Style belongs to at most one Cuisine through the nullable CuisineId
 * and has no children.
 */
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public class Style:EntityBase
    {
        public string name { get; set; }
        public string NormalizedName { get; set; }
        public bool? isActive { get; set; }
        public int? displayOrder { get; set; }
        public int? CuisineId { get; set; }

        #region UI
        public virtual Cuisine Cuisine { get; set; }
        #endregion 
    }
}
