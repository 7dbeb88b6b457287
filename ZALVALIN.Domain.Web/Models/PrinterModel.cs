/*
 * Describes a printer model with a name, a description and an active flag, along with a small
 * feature type made of an id and a name.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.Models
{
    public class PrinterModel
    {
        public string Id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        List<PrinterModelFeature> listFeature { get; set; }
        public bool isActive { get; set; }
    }
    public class PrinterModelFeature
    {
        public string Id { get; set; }
        public string name { get; set; }
    }
}
