/*
 * Builds a shift-end slip from the clock-in view model and the signed-in staff member, asks the
 * slip service to turn it into printer content, and sends that content to the default printer.
 * ExecuteAsync turns the view model's print button off first, and every failure path turns it back
 * on, so it stays off only after a successful print. Print gets the default printer from the same
 * slip service and resolves a printer through the injected factory. It runs the print call through
 * Task.Run. All outcomes are reported through the message state manager.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class PrintStaffBankShiftEndSlipCommand : BaseAsyncCommand
    {
        private readonly ISlipHttpService slipService;
        private readonly StaffBankClockInViewModel viewModel;

        /// <summary>
        /// Factory that maps a printer model to an IPOSPrinter; Print always asks it for
        /// EPSONTMm30.
        /// </summary>
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;

        /// <summary>
        /// Overwritten on each Print call with the printer the factory returns.
        /// </summary>
        private IPOSPrinter printerService;

        public PrintStaffBankShiftEndSlipCommand(StaffBankClockInViewModel viewModel,
        ISlipHttpService slipService,
        IWindowStateManager windowStateManager,
        IAuthenticator authenticator,
        IRenavigator renavigator,
        IMessageStateManager messageStateManager, Func<PrinterModel, IPOSPrinter> printerServiceResolver) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.slipService = slipService;
            this.viewModel = viewModel;
            this.printerServiceResolver = printerServiceResolver;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public async override Task ExecuteAsync()
        {
            // Turned off before the first await so the button stays off while the slip request and
            // print run.
            viewModel.EnablePrintButton = false;
            // ToList copies the view model's sales, expected-money and round-off collections into
            // new lists, so the slip holds the entries present at this moment.
            var slip = new StaffBankShiftEndSlip()
            {
                staffName = authenticator.CurrentStaff.FirstName + " " + authenticator.CurrentStaff.LastName,
                startAmount = Convert.ToDecimal(viewModel.Amount),
                providedBy = viewModel.providedByTitle,
                listSale = viewModel.Sales.ToList(),
                listExpectedMoney = viewModel.ExpectedMoney.ToList(),
                listRoundOff = viewModel.RoundOff.ToList(),
                cashShortOverAmountLabel = viewModel.CashShortLabel,
                cashShortOverAmount = viewModel.CashShortAmount,
                cashShortOverLabel = viewModel.CashShortReasonLabel,
                cashShortOverReason = viewModel.CashShortReason,
            };

            RequestResponse<List<PrinterContent>> response = await slipService.GetShiftEndSlip(slip);
            // A null response, a false status or null data all count as failure: HasError is set,
            // the message is queued and the button is turned back on.
            if (response != null && response.status && response.data != null)
            {
                await Print(response.data);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Failed to Print Staff Bank Closing Report");
                viewModel.EnablePrintButton = true;
            }
        }

        private async Task Print(List<PrinterContent> listSlipContent)
        {
            var responseDefaultPrinter = await slipService.GetDefaultPrinter();
            var defaultPrinter = responseDefaultPrinter?.data;
            // A null response and a response with null data both end in the no-printer branch.
            if (defaultPrinter != null)
            {
                printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                // The printer call runs through Task.Run with the printer's iPAddress and a null
                // third argument; its bool result picks the success or error message.
                var printTask = Task.Run(() => printerService.Print(listSlipContent, defaultPrinter.iPAddress, null));
                var isPrinted = await printTask;

                if (isPrinted)
                {
                    messageStateManager.ShowSuccess("Staff Bank Closing Report Printed Successfully");
                }
                else
                {
                    messageStateManager.ShowError("Failed to Print Staff Bank Closing Report.No Default Printer available");
                    viewModel.EnablePrintButton = true;
                }
            }
            else
            {
                messageStateManager.ShowError("No Default Printer available");
                viewModel.EnablePrintButton = true;
            }
        }
    }
}
