/*
 * Desktop cash-drawer record linked to a StaffAccess entry through the two-part key AccessId and
 * AccessSyncId.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    using System.ComponentModel.DataAnnotations.Schema;  // For ForeignKey

    public class CashDrawer : EntitySyncBaseClient
    {
        public string name { get; set; }
        public int AccessId { get; set; }
        public string AccessSyncId { get; set; }

        [ForeignKey("AccessId,AccessSyncId")]
        public virtual StaffAccess StaffAccess { get; set; }
        /// <summary>
        /// NotMapped keeps Amount and isCashIn out of the table, so they carry values only in
        /// memory.
        /// </summary>
        [NotMapped]
        public decimal Amount { get; set; }
        [NotMapped]
        public bool isCashIn { get; set; }
    }
}
