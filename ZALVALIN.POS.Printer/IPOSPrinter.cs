/*
 * Declares the connect, disconnect and print calls a printer must expose; EPSONTMm30Printer meets
 * them through its POSPrinter base.
 */
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Net;

namespace ZALVALIN.POS.Printer;

public interface IPOSPrinter
{
    bool Connect(IPAddress ip, int? port);

    bool DisConnect();

    bool Print(List<PrinterContent> listContent, string ip, List<string>? defaultIP = null);
}
