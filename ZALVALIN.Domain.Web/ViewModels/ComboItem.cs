/*
 * Describes one item line inside a combo: its identity, measurement choice, quantity, and the
 * price, discount and net figures, each kept as its own field.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ComboItem
    {
        public string? itemId { get; set; }
        public string? group { get; set; }
        public string? itemName { get; set; }
        public string? measurementType { get; set; }
        public string? measurementName { get; set; }
        public int quantity { get; set; }
        public decimal unitPrice { get; set; }
        public decimal comboUnitPrice { get; set; }
        public decimal totalPrice { get; set; }
        public decimal totalDiscount { get; set; }
        public string? discountTitle { get; set; }
        public decimal netPrice { get; set; }
        /// <summary>
        /// measurementId is non-nullable and reads 0 when unset, while measurementTypeId can be
        /// null.
        /// </summary>
        public Int32 measurementId { get; set; }
        public Int32? measurementTypeId { get; set; }
    }
}
