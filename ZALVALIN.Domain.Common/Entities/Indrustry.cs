/*
 * Top of the Indrustry, Category, Cuisine, Style chain. Categories holds the Category rows whose
 * IndrustryId refers to this record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public class Indrustry:EntityBase
    {
        public string name { get; set; }
        public string NormalizedName { get; set; }
        public bool? isActive { get; set; }
        public int? displayOrder { get; set; }

        #region UI
        public virtual ICollection<Category> Categories { get; set; }
        #endregion
    }
}
