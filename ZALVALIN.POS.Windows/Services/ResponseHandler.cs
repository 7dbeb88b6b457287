/*
 * Turns a server RequestResponse into UI feedback through the shared window and message state. The
 * public overloads, plain and generic, only check for null and status, then defer to two private
 * helpers. A failed response sets the error flag and either queues its message or, for an
 * unreachable host, navigates to the reset-server screen. A successful response clears the flag
 * and optionally queues a message. Each helper shows the loader spinner and closes it before
 * returning.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using Microsoft.AspNetCore.Mvc;

namespace ZALVALIN.POS.Windows.Services
{
    public class ResponseHandler : IResponseHandler
    {
        private readonly IWindowStateManager windowStateManager;
        private readonly IMessageStateManager messageStateManager;
        private readonly IRenavigator resetServerRenavigator;

        public ResponseHandler([FromServices] ViewModelRenavigator<ResetServerViewModel> resetServerRenavigator,
                               IWindowStateManager windowStateManager,
                               IMessageStateManager messageStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.resetServerRenavigator = resetServerRenavigator;
        }
        /// <summary>
        /// Returns true only for a non-null response whose status is false. Null or successful
        /// responses return false and touch no UI state.
        /// </summary>
        public bool HandelErrorResponse(RequestResponse response)
        {
            bool hasError = false;
            if (response != null)
            {
                if (!response.status)
                {
                    hasError = HandelErrorResponse(response.message, response.errorCode);
                }
            }
            return hasError;
        }

        public bool HandelErrorResponse<TResponse>(RequestResponse<TResponse> response)
        {
            bool hasError = false;
            if (response != null)
            {
                if (!response.status)
                {
                    hasError = HandelErrorResponse(response.message, response.errorCode);
                }
            }
            return hasError;
        }
        /// <summary>
        /// Returns true only for a non-null successful response. A non-blank customMessage replaces
        /// the server message. showMessage = false suppresses queuing but still clears the error
        /// flag.
        /// </summary>
        public bool HandelSuccessResponse(RequestResponse response, bool showMessage = true,string customMessage=null)
        {
            bool success = false;
            if (response != null)
            {
                if (response.status)
                {
                    success = HandelSuccessResponse(string.IsNullOrWhiteSpace(customMessage) ?response.message:customMessage, showMessage);
                }
            }
            return success;
        }
        public bool HandelSuccessResponse<TResponse>(RequestResponse<TResponse> response, bool showMessage = true, string customMessage=null)
        {
            bool success = false;
            if (response != null)
            {
                if (response.status)
                {
                    success = HandelSuccessResponse(string.IsNullOrWhiteSpace(customMessage) ?response.message:customMessage, showMessage);
                }
            }
            return success;
        }

        private bool HandelSuccessResponse(string message, bool showMessage)
        {
            windowStateManager.ShowSpinner();
            bool success = false;
            messageStateManager.HasError = false;
            if (showMessage)
            {
                messageStateManager.MessageQueue.Enqueue(message);
            }
            success = true;
            // HideSpinner closes whatever dialog is open on "dialogLoader", so a spinner the
            // caller opened before this call is closed here too.
            windowStateManager.HideSpinner();
            return success;
        }

        private bool HandelErrorResponse(string message, int errorCode)
        {
            windowStateManager.ShowSpinner();
            bool hasError = false;
            messageStateManager.HasError = true;
            // For an unreachable host no message is queued and the user is sent to the
            // reset-server screen instead, though HasError is still set to true.
            if (errorCode == (int)AppErrorCode.UnReachableHost)
            {
                hasError = true;
                resetServerRenavigator.Renavigate();
            }
            else
            {
                messageStateManager.MessageQueue.Enqueue(message);
                hasError = true;
            }
            windowStateManager.HideSpinner();
            return hasError;
        }
    }
}
