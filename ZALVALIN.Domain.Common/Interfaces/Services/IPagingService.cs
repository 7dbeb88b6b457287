/*
 * Contract that builds a paging record from a total count, a page number and an optional page
 * size.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IPagingService
    {
        paging GetPaging(int _totalRecords, int _pageNo, int? _pageSize);
    }
}
