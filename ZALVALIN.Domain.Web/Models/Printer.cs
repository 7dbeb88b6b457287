/*
 * A printer record with an address, a station, a model and a type, each stored as an id and a
 * name. Every id is a string except typeId, which is an int.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class Printer
    {
        public string id { get; set; }
        public string name { get; set; }
        public bool isDefault { get; set; }
        public string IP { get; set; }
        public string stationId { get; set; }
        public string Module { get; set; }
        public string station { get; set; }
        public string modelId { get; set; }
        public string modelName { get; set; }
        /// <summary>
        /// A single string here, whereas PrinterModel keeps its features as PrinterModelFeature
        /// objects.
        /// </summary>
        public string features { get; set; }
        public int typeId { get; set; }
        public string typeName { get; set; }
        public bool isActive { get; set; }
    }

}
