/*
 * Same shape as DeliveryKitchenSlip but for a DineInOrder, paired with its stored Order, printer,
 * item printers and slip type.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class DineInKitchenSlip
    {
        public DineInOrder order { get; set; }
        public Order dbOrder { get; set; }
        public printer Printer { get; set; }
        public List<ItemPrinter> listItemPrinter { get; set; }
        public SlipType SlipType { get; set; }
    }
}
