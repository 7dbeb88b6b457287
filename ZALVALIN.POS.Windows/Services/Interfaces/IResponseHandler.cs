/*
 * Declares checks for plain and typed request responses, each returning a bool outcome. The
 * success checks can show a message, optionally with custom text.
 */
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.POS.Windows.Services.Interfaces
{
    public interface IResponseHandler
    {
        bool HandelErrorResponse(RequestResponse response);
        bool HandelErrorResponse<TResponse>(RequestResponse<TResponse> response);
        bool HandelSuccessResponse(RequestResponse response, bool showMessage = true, string customMessage = null);
        bool HandelSuccessResponse<TResponse>(RequestResponse<TResponse> response, bool showMessage = true, string customMessage = null);
    }
}
