/*
 * Named, ordered group of dine-in tables; tables point back to it through groupId and groupSyncId.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class DineInTableGroup:EntitySyncBaseClient
{
    public string name { get; set; }

    public int displayOrder { get; set; }

    public virtual ICollection<DineInTable> DineInTables { get; set; }
}
