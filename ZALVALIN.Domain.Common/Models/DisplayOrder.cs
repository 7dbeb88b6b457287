/*
 * Carries a single display order number, which can be null.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class DisplayOrder
    {
        public int? displayOrder { get; set; }
    }
}
