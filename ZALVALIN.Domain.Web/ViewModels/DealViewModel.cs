/*
 * Carries one page of deals and the paging state for that page.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class DealViewModel
    {
        public List<Deal>? listItem { get; set; }
        public paging paging { get; set; }
    }
}
