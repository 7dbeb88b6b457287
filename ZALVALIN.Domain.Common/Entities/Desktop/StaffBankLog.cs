/*
 * Staff bank entry for one staff member, recording the amount, cash in hand, any shortfall with
 * its reason and who provided it, with in and out times that may be left empty.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class StaffBankLog : EntityBase
    {
        public DateTime InDate { get; set; }

        public TimeSpan? InTime { get; set; }

        public TimeSpan? OutTime { get; set; }

        public decimal Amount { get; set; }

        public decimal CashInHand { get; set; }

        public int providedBy { get; set; }

        public decimal ShortAmount { get; set; }

        public string ShortReason { get; set; }
        public int AccessId { get; set; }
        public string? AccessSyncId { get; set; }

        [ForeignKey("AccessId,AccessSyncId")]
        public virtual StaffAccess StaffAccess { get; set; }
    }
}
