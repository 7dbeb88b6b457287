/*
 * Clocks the current staff member out. The clock-in service is called first; only when it succeeds
 * with a true flag is the authenticator clocked out and the renavigator followed. The renavigator
 * arrives as pinRenavigator and is handed to the base class, which exposes it as renavigator.
 */
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClockOutCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly IResponseHandler responseHandler;
        public ClockOutCommand (IClockInService clockInService,    
            IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator pinRenavigator,
            IMessageStateManager messageStateManager, IResponseHandler responseHandler) :
            base(authenticator, pinRenavigator, messageStateManager, windowStateManager)
        {
            this.clockInService = clockInService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {           
            var result = await clockInService.ClockOut();
            // There are three outcomes. Success with a true flag proceeds, success with false does
            // nothing, and a failed status goes to the response handler. A null result also does
            // nothing.
            if (result != null && result.status)
            {
                var isClockOut = result.data;
                if (isClockOut)
                {
                    var clockOut = await authenticator.ClockOut();
                    // If the authenticator's clock-out fails, the screen stays where it is and the
                    // returned message, or a default text, is queued as an error.
                    if(clockOut!=null && clockOut.status)
                    {
                        renavigator.Renavigate();
                    }
                    else
                    {
                        messageStateManager.HasError = true;
                        messageStateManager.MessageQueue.Enqueue(clockOut?.message ?? "Clock out failed.");
                    }
                }
            }
            else if (result != null && !result.status)
            {
                responseHandler.HandelErrorResponse(result);               
                return;
            }            
        }
    }
}
