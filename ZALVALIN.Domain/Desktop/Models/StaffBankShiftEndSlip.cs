/*
 * Adds to the base shift-end slip the bank provider, cash in hand, and a cash short/over amount
 * with its labels and reason.
 */
namespace ZALVALIN.Domain.Desktop.Models;

/// <summary>
/// Staff bank shift end slip model
/// </summary>
public class StaffBankShiftEndSlip : ShiftEndSlip
{
    public string providedBy { get; set; }
    public decimal cashInHand { get; set; }
    public string cashShortOverAmountLabel { get; set; }
    public decimal cashShortOverAmount { get; set; }
    public string cashShortOverLabel { get; set; }
    public string cashShortOverReason { get; set; }
}
