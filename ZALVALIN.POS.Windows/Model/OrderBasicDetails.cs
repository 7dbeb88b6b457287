/*
 * Plain data holder for an order's summary, keyed by Id: its number, type, server and status.
 */
namespace ZALVALIN.POS.Windows.Model
{
    public class OrderBasicDetails
    {
        public int Id { get; set; }
        public string OrderNo { get; set; }
        public string OrderType { get; set; }
        public string Server { get; set; }
        public string Status { get; set; }
    }
}
