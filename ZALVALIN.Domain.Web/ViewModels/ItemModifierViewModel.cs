/*
 * Carries one page of item modifiers and the paging state for that page.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemModifierViewModel
    {
        public List<ItemModifier>? listModifier { get; set; }
        public paging paging { get; set; }
    }
}
