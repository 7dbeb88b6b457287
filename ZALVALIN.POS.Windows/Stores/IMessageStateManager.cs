/*
 * Declares shared message state: an error flag, a snackbar queue, and methods that show errors,
 * successes and order lock notices.
 */
using ZALVALIN.Domain.Common.Models;
using MaterialDesignThemes.Wpf;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IMessageStateManager
    {
        bool HasError { get; set; }
        ISnackbarMessageQueue MessageQueue { get; set; }
        event Action MessageStateChanged;
        void ShowError(string message);
        void ShowSuccess(string message);
        void NotifyOrderLock(RequestResponse response);
        /// <summary>
        /// Converts a typed response into an untyped one with the same fields, so one
        /// implementation serves both. A null response passes on as null.
        /// </summary>
        void NotifyOrderLock<T>(RequestResponse<T> response) => NotifyOrderLock(response == null ? null : new RequestResponse { status = response.status, errorCode = response.errorCode, message = response.message, data = response.data });
        void NotifyOrderUnlock(RequestResponse response);
    }
}
