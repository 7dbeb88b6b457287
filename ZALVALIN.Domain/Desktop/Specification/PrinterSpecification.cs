/*
 * Finds printers whose sync id equals the given value.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Specification
{
    public class PrinterSpecification : BaseSpecifcation<Printer>
    {
        public PrinterSpecification(string syncId) : base(x => x.SyncId == syncId)
        {
        }
    }
}
