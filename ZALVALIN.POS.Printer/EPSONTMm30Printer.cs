/*
 * Gives the POSPrinter socket logic a concrete type that implements IPOSPrinter.
 */
namespace ZALVALIN.POS.Printer;

public class EPSONTMm30Printer : POSPrinter, IPOSPrinter
{
    public EPSONTMm30Printer()
    {
    }
}
