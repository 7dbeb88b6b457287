/*
 * A printer model identified by brand and name; its features come through PrinterModelFeature,
 * which forms a many-to-many link with PrinterFeature.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class PrinterModel : EntityBase
    {
        public string brand { get; set; }
        public string name { get; set; }
        public Boolean isActive { get; set; }
        public virtual ICollection<PrinterModelFeature> PrinterModelFeatures { get; set; }
    }
}
