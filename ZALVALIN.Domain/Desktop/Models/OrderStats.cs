/*
 * Groups order counts by status under one statistics order type and its display name.
 */
using ZALVALIN.Domain.Desktop.Enums;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderStats
    {
        public StoreStatisticsOrderType OrderType { get; set; }
        public string OrderName { get; set; }
        public List<OrderStatsByStatus> OrderByStatus { get; set; }
    }
}
