/*
 * Order list row returned by GetMyOrders and GetAllOrders. OrderType and OrderStatus are plain
 * ints, unlike IOrder's enum-typed members, and a single Total stands in for the separate amount
 * fields. Show, IsSelected and IsSyincing are view state flags.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class OrderDetails
    {
        public int id { get; set; }
        public int OrderType { get; set; }
        public string OrderName { get; set; }
        public int OrderStatus { get; set; }
        public string Status { get; set; }
        public string OrderNo { get; set; }
        public string OrderDate { get; set; }
        public string FormattedOrderDate { get; set; }
        public string ElapsedTime { get; set; }
        public decimal Total { get; set; }
        public string StaffName { get; set; }
        public string Origin { get; set; }
        public bool Show { get; set; }
        public bool IsSelected { get; set; }
        public bool IsSyincing { get; set; }
    }
}
