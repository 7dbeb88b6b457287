/*
 * Holds a table's identity, group, shape, seat count, display order, selection flag and optional
 * staff name for the desktop client.
 */
namespace ZALVALIN.Domain.Desktop.Models;

public class Table
{
    public int Id { get; set; }
    public string SyncId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// The group is referenced by int id plus optional sync id and name, matching the fields of
    /// TableGroup.
    /// </summary>
    public int groupId { get; set; }
    public string? groupSyncId { get; set; }
    public string? groupName { get; set; }
    public int shapeId { get; set; }
    public string? shape { get; set; }
    public int seats { get; set; }
    public bool IsSelected { get; set; }
    public int displayOrder { get; set; }
    public string? StaffName { get; set; }
}
