/*
 * Data for a shift-end slip: the staff name, the starting amount, and lists of sales, expected
 * money and round-off totals.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class ShiftEndSlip
    {
        public string staffName { get; set; }
        public decimal startAmount { get; set; }
        public List<SalesStat> listSale { get; set; }
        public List<SalesStat> listExpectedMoney { get; set; }
        public List<RoundOffStat> listRoundOff { get; set; }
    }
}
