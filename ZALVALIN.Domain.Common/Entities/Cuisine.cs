/*
 * Cuisine entity sitting between Category and Style. CategoryId links it to its parent Category,
 * and Styles holds the child records whose CuisineId refers here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities
{
    public class Cuisine:EntityBase
    {
        public string name { get; set; }
        public string NormalizedName { get; set; }
        public int? CategoryId { get; set; }
        public bool? isActive { get; set; }
        public int? displayOrder { get; set; }

        #region UI
        public virtual Category Category { get; set; }
        public virtual ICollection<Style> Styles { get; set; }
        #endregion 
    }
}
