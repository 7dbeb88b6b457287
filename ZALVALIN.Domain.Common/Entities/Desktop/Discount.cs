/*
 * Store discount definition holding a name, code, type and level ids, a rate with its rate type
 * and symbol, an optional start and end time, a display order and its access level rows.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class Discount:EntitySyncBaseClient
{
    public string Name { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
    public int DiscountTypeId { get; set; }
    public int DiscountLevelId { get; set; }
    public int RateTypeId { get; set; }
    public string RateType { get; set; }
    public string Symbol { get; set; }
    public decimal Rate { get; set; }
    public TimeSpan? StartTime { get; set; }
    public TimeSpan? EndTime { get; set; }
    public int DisplayOrder { get; set; }

    public virtual ICollection<DiscountAccessLevel> DiscountAccessLevels { get; set; }
}
