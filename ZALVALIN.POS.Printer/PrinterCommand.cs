/*
 * Holds the printer control strings that GetCommandContent selects. Each starts with the ESC or GS
 * control character followed by parameter characters. NewLine is the line feed Print sends after
 * items flagged isLineFeed.
 */
namespace ZALVALIN.POS.Printer;

public sealed class PrinterCommand
{
    public static string JustificationCenter => "\x001Ba\x0001";
    public static string JustificationLeft => "\x001Ba\x0000";
    public static string JustificationRight => "\x001Ba\x0002";
    public static string DoubleHeight => "\x001B!\x0010";
    public static string DoubleWidth => "\x001B! ";
    public static string CancelDoubleHeightWidth => "\x001B!\x0000";

    public static string SetColorRed => "\x001Br\x0001";
    public static string SetColorBlack => "\x001Br\x0000";

    public static string Underline => "\x001B-\x0002";
    public static string DisableUnderline => "\x001B-\x0000";

    public static string NewLine => "\x000A";

    public static string PaperCut => "\x001DV\x0000";
    public static string Bold => "\x001DG\x0001";
    public static string DisableBold => "\x001DG\x0000";

    public static string FontA => "\x001Dm\x0000";
    public static string FontB => "\x001Dm\x0001";
    public static string FontC => "\x001Dm\x0002";

    public static string PaperFeed => "\x1B=\x000\x00A";
    /// <summary>
    /// Contains a char above 127, which is why Print encodes commands with Latin1 rather than
    /// ASCII.
    /// </summary>
    public static string OpenCashDrawer => "\x1Bp\0\x19ú";
}
