/*
 * Paging state for a list: record range, totals, current page and size, the shown page-number
 * window, skip and take counts, and search text.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class paging
    {

        public int startRecord { get; set; }

        public int endRecord { get; set; }

        public int totalRecords { get; set; }

        public int pageNo { get; set; }

        public int pageSize { get; set; }

        public int totalPages { get; set; }

        public int startPageNo { get; set; }

        public int endPageNo { get; set; }

        /// <summary>
        /// Getter only and always 10, so neither binding nor configuration can change it.
        /// </summary>
        public int pagesBewteenPaging { get { return 10; } }

        public int skip { get; set; }

        public int take { get; set; }

        public string searchText { get; set; }

    }
}
