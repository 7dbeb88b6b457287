/*
 * Holds printers together with the station, printer model and printer type lookup lists, each made
 * of ItemCollection entries.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PrinterViewModel
    {
        public List<ItemCollection> listStation { get; set; }
        public List<ItemCollection> listPrinterModel { get; set; }
        public List<ItemCollection> listPrinterType { get; set; }
        public List<Printer> listItem { get; set; }
    }
}
