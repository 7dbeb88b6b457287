/*
 * Gathers an item with its measurement rows, one nullable list for each kind (scale, size, weight
 * and number), plus pizza sizes, taxes and printers, for a store given as a string.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemInsertViewModel
    {
        public string? storeId { get; set; }
        public ItemModel? item { get; set; }
        public List<MeasurementTypeScaleViewModel>? listScale { get; set; }
        public List<MeasurementTypeSizeViewModel>? listSize { get; set; }
        public List<MeasurementTypeWeightViewModel>? listWeight { get; set; }
        public List<MeasurementTypeNumberViewModel>? listNumber { get; set; }
        public List<DefaultPizzaSize>? listPizzaSize { get; set; }
        public List<ItemCollection>? listTax { get; set; }
        public List<ItemCollection>? listPrinter { get; set; }
    }
}
