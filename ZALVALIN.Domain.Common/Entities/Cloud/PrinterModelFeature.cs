/*
 * A join entity between PrinterModel and PrinterFeature: each row pairs one model with one
 * feature, and both keys are required non-nullable ints.
 */
using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class PrinterModelFeature : EntityBase
    {
        public int printerModelId { get; set; }
        [ForeignKey("printerModelId")]
        public PrinterModel PrinterModel { get; set; }
        public int printerFeatureId { get; set; }
        [ForeignKey("printerFeatureId")]
        public PrinterFeature PrinterFeature { get; set; }
        public Boolean isActive { get; set; }
    }
}
