/*
 * Holds table groups along with a list of display order values.
 */
using ZALVALIN.Domain.Web.Models;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class TableGroupViewModel
    {
        public List<TableGroup> listGroups { get; set; }
        public List<int> listDisplayOrder { get; set; }
    }
}
