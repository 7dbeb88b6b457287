/*
 * One printer output step: content text, its command type, and flags for printing and line feed.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Desktop.Models
{
    public class PrinterContent
    {
        public string content { get; set; }
        public PrintCommandType commandType { get; set; }
        public bool isPrint { get; set; }
        public bool isLineFeed { get; set; }
    }
}
