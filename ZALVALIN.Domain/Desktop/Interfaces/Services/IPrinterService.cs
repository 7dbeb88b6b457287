/*
 * Declares printer sync operations: lookup by sync id, id resolution against newly added printers,
 * batch add returning a printer list, and single update.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface IPrinterService
    {
        Task<Common.Entities.Desktop.Printer> GetBySyncId(string syncId);

        Task<int> GetIdOnSync(string printerSyncId, List<Common.Entities.Desktop.Printer> listNew);

        Task<List<Common.Entities.Desktop.Printer>> AddOnSync(List<Common.Entities.Desktop.Printer> listRecord);

        Task UpdateOnSync(Common.Entities.Desktop.Printer record);
    }
}
