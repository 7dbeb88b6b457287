/*
 * Carries one page of items and the paging state for that page.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemViewModel
    {
        public List<ItemModel>? listItem { get; set; }
        public paging paging { get; set; }
    }
}
