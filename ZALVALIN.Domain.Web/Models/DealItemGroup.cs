/*
 * Item group summary whose display order and active flag are both nullable.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class DealItemGroup
    {
        public int id { get; set; }
        public string name { get; set; }
        public int? displayOrder { get; set; }
        public bool? isActive { get; set; }
    }
}
