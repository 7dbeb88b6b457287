
/*
 * Numbered printer formatting and control commands. They run from alignment and text size through
 * colour, underline, bold and font choice to paper cut, paper feed and opening the cash drawer.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public enum PrintCommandType
    {
        Center = 1,
        Left = 2,
        DoubleHeight = 3,
        DoubleWidth = 4,
        CancelDoubleHeightWidth = 5,
        ColorRed = 6,
        ColorBlack = 7,
        NewLine = 8,
        PaperCut = 9,
        PaperFeed = 10,
        Right = 11,
        OpenCashDrawer = 12,
        Underline = 13,
        DisableUnderline = 14,
        Bold = 15,
        DisableBold = 16,
        FontA = 17,
        FontB = 18,
        FontC= 19,
        CenterBold = 20,
        Normal = 21
       
    }
}
