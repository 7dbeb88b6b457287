/*
 * Defines an item's measurement rows. MeasurementTypeBaseViewModel holds the fields shared by each
 * of its four subclasses, such as a day, a time window, a unit price and a quantity. The
 * subclasses add a number, a name, height, width and depth, or a weight.
 */
using ZALVALIN.Domain.Common;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class MeasurementTypeBaseViewModel
    {
        public Int32 id { get; set; }
        /// <summary>
        /// dayId is nullable, and startTime and endTime are TimeSpan values, for example 11:00 to
        /// 14:00.
        /// </summary>
        public Int32? dayId { get; set; }
        public TimeSpan startTime { get; set; }
        public TimeSpan endTime { get; set; }
        public string? priceNote { get; set; }
        public decimal unitPrice { get; set; }
        public string? identifier { get; set; }
        public int quantity { get; set; }
        public int recordId { get; set; }
    }
    public class MeasurementTypeNumberViewModel : MeasurementTypeBaseViewModel
    {
        public decimal number { get; set; }
    }
    public class MeasurementTypeScaleViewModel: MeasurementTypeBaseViewModel
    {
        public string? name { get; set; }
    }
    public class MeasurementTypeSizeViewModel : MeasurementTypeBaseViewModel
    {
        /// <summary>
        /// Each dimension carries its own id, display name and decimal value.
        /// </summary>
        public Int32 heightId { get; set; }
        public string? heightName { get; set; }
        public decimal height { get; set; }
        public Int32 widthId { get; set; }
        public string? widthName { get; set; }
        public decimal width { get; set; }
        public Int32 depthId { get; set; }
        public string? depthName { get; set; }
        public decimal depth { get; set; }
    }
    public class MeasurementTypeWeightViewModel : MeasurementTypeBaseViewModel
    {
        public Int32 weightId { get; set; }
        public string? weightName { get; set; }
        public decimal weight { get; set; }
    }
}
