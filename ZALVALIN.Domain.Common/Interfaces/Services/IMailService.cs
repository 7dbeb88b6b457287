/*
 * Mail-sending contract that takes a MailDetails and reports success and a message through
 * RequestResponse. It has a general Send plus Office 365 and MailKit variants.
 */
using System.Threading.Tasks;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IMailService
    {
        Task<RequestResponse> Send(MailDetails mailDetails);

        Task<RequestResponse> SendUsingOffice365(MailDetails mailDetails);
        Task<RequestResponse> SendUsingMailKit(MailDetails mailDetails);
    }
}
