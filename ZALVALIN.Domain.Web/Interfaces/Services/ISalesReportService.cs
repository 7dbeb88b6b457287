/*
 * Declares sales reporting for one store over a from and to date range, either as overall stats or
 * as per-category rows.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Web.Models;
using ZALVALIN.Domain.Web.ViewModels;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ISalesReportService
    {
        List<SalesStatViewModel> GetAll(int storeId, DateTime from, DateTime to);

        List<SalesReportViewModel> GetAllByCategory(int storeId, DateTime from, DateTime to);

        /// <summary>
        /// The mail service and a resolver that picks an ITemplateService by TemplateType are
        /// passed in per call.
        /// </summary>
        Task<RequestResponse> SendByCategory(SaleReportSendModel model, IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver);
    }
}
