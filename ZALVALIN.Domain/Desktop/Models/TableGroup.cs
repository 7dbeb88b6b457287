/*
 * Holds a table group's id, sync id, name and selection flag.
 */
namespace ZALVALIN.Domain.Desktop.Models;

public class TableGroup
{
    public int Id { get; set; }
    public string SyncId { get; set; }
    public string Name { get; set; }
    public bool IsSelected { get; set; }
}
