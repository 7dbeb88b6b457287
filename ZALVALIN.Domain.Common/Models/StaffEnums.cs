namespace ZALVALIN.Domain.Common.Models
{
    /// <summary>
    /// Staff access levels (LevelId): 1 owner, 2 store lead (manager), 3 cashier, 4 server
    /// </summary>
    public enum enumStaffLevel
    {
        /// <summary>
        /// A LevelId of 3 or 4 casts to an unnamed value, whose ToString prints the number.
        /// </summary>
        owner = 1,
        store_lead = 2
    }
}
