/*
 * Carries the option lists offered when an item is created: groups, measurement types along with
 * their scale, size and weight choices, printers and store taxes.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemCreateViewModel
    {
        public List<ItemCollection>? groups { get; set; }
        public List<ItemCollection>? measurementTypes { get; set; }
        public List<ItemCollection>? measurementTypeScale { get; set; }
        public List<ItemCollection>? measurementTypeSize { get; set; }
        public List<ItemCollection>? measurementTypeWeight { get; set; }
        public List<ItemCollection>? listPrinter { get; set; }
        public List<ItemCollection>? storeTaxes { get; set; }
    }
}
