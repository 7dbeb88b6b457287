/*
 * Staff member record with name, pass code, role flags, level and designation, plus current login
 * state and the station logged into; the Table attribute maps it to StaffAccesses.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    [Table("StaffAccesses")]
    public class StaffAccess : EntitySyncBaseClient
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string passCode { get; set; }
        /// <summary>
        /// Clock fields sit on the staff row itself, while StaffClockInLog keeps the same date and
        /// time fields as separate rows.
        /// </summary>
        public DateTime? ClockDate { get; set; }
        public TimeSpan? InTime { get; set; }
        public TimeSpan? OutTime { get; set; }
        public bool? IsCashier { get; set; }
        public bool? CanUseStaffBank { get; set; }
        public bool? IsDriver { get; set; }
        public bool? isHost { get; set; }
        public int LevelId { get; set; }
        public string Level { get; set; }
        public int DesignationId { get; set; }
        public string Designation { get; set; }
        public bool? IsClockInRequired { get; set; }
        public string? profilePic { get; set; }
        ICollection<StaffCashInLog> StaffCashInLog { get; set; }        
        public bool IsLogin { get; set; }
        public DateTime? LogInOn { get; set; } 
        public int? LogInStationId { get; set; }
        public string? LogInStationSyncId { get; set; }

        /// <summary>
        /// Optional link: because both the id and the sync id are nullable, the row can have no
        /// station.
        /// </summary>
        [ForeignKey("LogInStationId,LogInStationSyncId")]
        public Station? LogInStation { get; set; }
    }
}
