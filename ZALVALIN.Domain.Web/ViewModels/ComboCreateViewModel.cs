/*
 * Holds the two option lists, combo groups and non-combo groups, offered when a combo is built.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ComboCreateViewModel
    {
        public List<ItemCollection>? listComboGroup { get; set; }
        public List<ItemCollection>? listNonComboGroup { get; set; }
    }
}
