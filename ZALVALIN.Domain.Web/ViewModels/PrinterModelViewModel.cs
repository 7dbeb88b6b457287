/*
 * Pairs a list of printer models with a list of feature entries given as ItemCollection lookups.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PrinterModelViewModel
    {
        public List<ItemCollection> listFeature { get; set; }
        public List<PrinterModel> listItem { get; set; }
    }
}
