/*
 * Entity for a named weight measurement type, with an optional creating user and the
 * StoreItemMeasurementTypeWeight rows that point back to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class ItemMeasurementTypeWeight : EntityBase
    {
        public String Name { get; set; }
        public String NormalizedName { get; set; }
        public Boolean? isActive { get; set; }
        public int? displayOrder { get; set; }
        public DateTime? CreatedOn { get; set; }
        public Int32? CreatedBy { get; set; }
        /// <summary>
        /// The attribute binds the User navigation to CreatedBy, and since CreatedBy is nullable, a
        /// row can exist with no creating user.
        /// </summary>
        [ForeignKey("CreatedBy")]
        public virtual User User { get; set; }

        public virtual ICollection<StoreItemMeasurementTypeWeight> StoreItemMeasurementTypeWeights { get; set; }
    }
}
