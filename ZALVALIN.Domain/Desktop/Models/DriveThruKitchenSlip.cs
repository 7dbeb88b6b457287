/*
 * Drive-thru version of the kitchen slip bundle: order, stored Order entity, printer, item
 * printers and slip type.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class DriveThruKitchenSlip
    {
        public DriveThruOrder order { get; set; }
        public Order dbOrder { get; set; }
        public printer Printer { get; set; }
        public List<ItemPrinter> listItemPrinter { get; set; }
        public SlipType SlipType { get; set; }
    }
}
