/*
 * Category entity in a three-level chain. It belongs to one Indrustry through the nullable
 * IndrustryId and owns the Cuisine records whose CategoryId points back to it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public class Category:EntityBase
    {
        public string name { get; set; }
        public string NormalizedName { get; set; }
        public int? IndrustryId { get; set; }
        public bool? isActive { get; set; }
        public int? displayOrder { get; set; }

        #region UI
        public virtual Indrustry Indrustry { get; set; }
        public virtual ICollection<Cuisine> Cuisines { get; set; }
        #endregion
    }
}
