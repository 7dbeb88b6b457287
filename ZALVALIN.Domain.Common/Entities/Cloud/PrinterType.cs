/*
 * A named printer type with an active flag.
 */
using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class PrinterType : EntityBase
    {
        public string name { get; set; }
        public Boolean isActive { get; set; }
    }
}
