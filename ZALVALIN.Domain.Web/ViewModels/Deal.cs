/*
 * Describes one deal: its item and group identifiers held as strings, base price, image, active
 * flag, creator stamp and the deal items it contains.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class Deal
    {
        public string? itemId { get; set; }
        public string? dealGroupId { get; set; }
        public string? group { get; set; }
        public string? dealItemId { get; set; }
        public string? item { get; set; }
        public decimal basePrice { get; set; }
        public string? imagePath { get; set; }
        public bool isActive { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? CreatedBy { get; set; }
        /// <summary>
        /// listItem is nullable, so a deal can arrive without its items.
        /// </summary>
        public List<DealItem>? listItem { get; set; }
    }
}
