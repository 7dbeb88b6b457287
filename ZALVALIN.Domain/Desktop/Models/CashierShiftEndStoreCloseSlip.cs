/*
 * Extends the cashier shift-end slip with store-close lists of other sales, expected money and
 * round-offs.
 */
namespace ZALVALIN.Domain.Desktop.Models;

public class CashierShiftEndStoreCloseSlip : CashierShiftEndSlip
{
    public List<SalesStat>? listOtherSale { get; set; }
    public List<SalesStat>? listOtherExpectedMoney { get; set; }
    public List<RoundOffStat> listOtherRoundOff { get; set; }
}
