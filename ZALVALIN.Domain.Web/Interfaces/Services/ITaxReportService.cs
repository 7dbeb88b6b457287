/*
 * Declares a synchronous query of tax stats for one store between two dates.
 */
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ITaxReportService
    {
        List<TaxStatViewModel> GetAll(int storeId, DateTime from, DateTime to);
    }
}
