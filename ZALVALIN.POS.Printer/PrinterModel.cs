/*
 * Numbers the supported printer models, starting at 1 so that the default 0 matches none.
 */
namespace ZALVALIN.POS.Printer;

public enum PrinterModel
{
    EPSONTMm30 = 1
}
