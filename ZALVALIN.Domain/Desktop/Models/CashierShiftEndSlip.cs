/*
 * Extends ShiftEndSlip with cash-drawer fields: who started the drawer, the cash in hand, and the
 * short or over amount with its labels and reason.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class CashierShiftEndSlip : ShiftEndSlip
    {
        public string cashDrawerStartedBy { get; set; }
        public decimal cashInHand { get; set; }
        public string cashShortOverAmountLabel { get; set; }
        public decimal cashShortOverAmount { get; set; }
        public string cashShortOverLabel { get; set; }
        public string cashShortOverReason { get; set; }
    }
}
