/*
 * A named rate type with a symbol and a display order, referenced by StoreDiscount and StoreTax
 * rows, which the two collections gather.
 */
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class RateType : EntityBase
    {
        public String name { get; set; }
        public String NormalizedName { get; set; }
        public String description { get; set; }
        public Boolean? isActive { get; set; }
        public int? displayOrder { get; set; }
        public string Symbol { get; set; }
        public virtual ICollection<StoreDiscount> StoreDiscounts { get; set; }

        public virtual ICollection<StoreTax> StoreTaxes { get; set; }
    }
}
