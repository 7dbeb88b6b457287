/*
 * Carries inventory measurement rows together with three option lists, one each for scale, size
 * and weight measurement types.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class InventoryMeasurementViewModel
    {
        public List<ItemCollection>? listMeasuremetTypeScale { get; set; }
        public List<ItemCollection>? listMeasuremetTypeSize { get; set; }
        public List<ItemCollection>? listMeasuremetTypeWeight { get; set; }
        public List<InventoryMeasurement>? listItem { get; set; }
    }

}
