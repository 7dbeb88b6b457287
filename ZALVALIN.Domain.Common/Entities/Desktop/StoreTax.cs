/*
 * Tax definition with a name, rate, rate type and symbol; RateTypeId is a string here, unlike most
 * ids in these entities.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class StoreTax:EntitySyncBaseClient
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string RateTypeId { get; set; }
        public string RateType { get; set; }
        public string Symbol { get; set; }
        public decimal Rate { get; set; }
        public int DisplayOrder { get; set; }
    }
}
