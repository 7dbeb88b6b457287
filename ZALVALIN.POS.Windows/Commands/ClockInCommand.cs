/*
 * Clocks the current staff member in through the clock-in service and records the outcome on the
 * authenticator. A successful response sets IsClockedIn from its data flag. A failed response goes
 * to the response handler, and a null response changes nothing.
 */
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class ClockInCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly IResponseHandler responseHandler;
        public ClockInCommand(IClockInService clockInService,
            IWindowStateManager windowStateManager, IAuthenticator authenticator, IRenavigator renavigator, IMessageStateManager messageStateManager, IResponseHandler responseHandler) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.clockInService = clockInService;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            // Returns false whenever the base class's runningTasks collection is non-empty, so the
            // command is disabled while a previous execution is still tracked there.
            return runningTasks.Count == 0;
        }

        public override async Task ExecuteAsync()
        {                     
            var result = await clockInService.ClockIn();
            if (result != null && result.status)
            {
                authenticator.IsClockedIn = result.data;
            }
            else if(result != null && !result.status)
            {
                responseHandler.HandelErrorResponse(result);
            }         
        }
    }
}
