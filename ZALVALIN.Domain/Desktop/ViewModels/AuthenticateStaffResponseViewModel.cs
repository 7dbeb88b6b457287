/*
 * Adds staff identity, role, login state and profile fields on top of the store and station
 * authentication response.
 */
namespace ZALVALIN.Domain.Desktop.ViewModels
{
    public class AuthenticateStaffResponseViewModel : AuthenticateResponseViewModel
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// LogOnTime and LogInOn are separate string fields, both distinct from the inherited
        /// members.
        /// </summary>
        public string LogOnTime { get; set; }

        /// <summary>
        /// id and syncId describe the staff record, not the store or station ids inherited from the
        /// base class.
        /// </summary>
        public int id { get; set; }

        public string syncId { get; set; }
        public string accessId { get; set; }

        /// <summary>
        /// LevelId and DesignationId are non-nullable ints paired with nullable display names.
        /// </summary>
        public int LevelId { get; set; }

        public string? Level { get; set; }

        public int DesignationId { get; set; }

        public string? Designation { get; set; }

        /// <summary>
        /// These flags are nullable, so null stays distinct from false.
        /// </summary>
        public bool? IsCashier { get; set; }

        public bool? CanUseStaffBank { get; set; }

        public bool? IsClockInRequired { get; set; }

        public string? ProfilePic { get; set; }

        public bool IsLogin { get; set; }

        public string? LogInOn { get; set; }

        public int LogInStationId { get; set; }

        public string? LogInStation { get; set; }
    }
}
