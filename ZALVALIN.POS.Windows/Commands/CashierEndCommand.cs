/*
 * Ends a cashier's shift. It validates the counted cash and any cash short/over reason, builds a
 * shift-end slip, records the cashier out with the clock-in service, prints the slip, then clocks
 * the staff member out and navigates away. The slip is gathered before CashierOut is called and
 * printed only after CashierOut returns true. When the current staff member is the one recorded as
 * starting the till, the slip becomes a store-close slip that also carries the other cashiers'
 * sales, expected money and round-off figures.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using MaterialDesignThemes.Wpf;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class CashierEndCommand : BaseAsyncCommand
    {
        private readonly IClockInService clockInService;
        private readonly CashierClockInViewModel viewModel;
        private readonly IHelperService helperService;
        private readonly ISlipHttpService slipService;
        /// <summary>
        /// Produces a printer driver for a given printer model. This command only ever requests
        /// PrinterModel.EPSONTMm30.
        /// </summary>
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        public CashierEndCommand(CashierClockInViewModel viewModel, IClockInService clockInService,
            IWindowStateManager windowStateManager, IAuthenticator authenticator,
            IRenavigator renavigator, IMessageStateManager messageStateManager, IHelperService helperService,
            ISlipHttpService slipService, Func<PrinterModel, IPOSPrinter> printerServiceResolver) :
            base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.clockInService = clockInService;
            this.viewModel = viewModel;
            this.helperService = helperService;
            this.slipService = slipService;
            this.printerServiceResolver = printerServiceResolver;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            // Any dialog open on the dialogData host is closed before validation starts. The check
            // ensures hiding is attempted only when a dialog is actually open.
            if (DialogHost.IsDialogOpen("dialogData"))
            {
                windowStateManager.HideDialog("dialogData");
            }
            // Execution proceeds when the short/over feature is off, when the short amount is
            // exactly zero, or when a reason has been typed. Only a non-zero short with a blank
            // reason is rejected. Example: feature on, short of 2.50 and an empty reason produces
            // "Please enter Cash " followed by the view model's reason label.
            if (!viewModel.ShowCashShortFeature
                || viewModel.CashShortAmount == 0.00m
                || !string.IsNullOrWhiteSpace(viewModel.CashShortReason))
            {
                // CashInHand goes through Convert.ToDecimal here and again for CashierOut and for
                // the slip, so all three use the same decimal value. The round-off rule itself is
                // defined by the helper service.
                if (helperService.IsCorrectRoundOff(Convert.ToDecimal(viewModel.CashInHand)))
                {
                    var slip = await GetShiftEndSlip();
                    var cashierOut = await clockInService.CashierOut(Convert.ToDecimal(viewModel.CashInHand),viewModel.CashShortAmount,viewModel.CashShortReason);
                    // A null result from CashierOut, or a false data flag, ends the command with
                    // no message, no printout and no clock-out.
                    if (cashierOut != null)
                    {
                        var isCashierOut = cashierOut.data;
                        if (isCashierOut)
                        {
                            // Printing comes before clock-out. A print failure only shows an
                            // error, and clock-out and navigation still go ahead.
                            await PrintShiftEndSlip(slip);
                            var clockOut = await authenticator.ClockOut();
                            if(clockOut!=null && clockOut.status)
                            {
                                renavigator.Renavigate();
                            }
                            else
                            {
                                messageStateManager.HasError = true;
                                messageStateManager.MessageQueue.Enqueue(clockOut?.message ?? "Failed to clock out");
                            }
                        }
                    }
                }
                else
                {
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Cash In Hand is not in correct Round Off format");
                }
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Please enter Cash "+viewModel.CashShortReasonLabel);
            }
        }

        // The store closes on the out of the cashier who started the till (the store's opener)
        private async Task<CashierShiftEndSlip> GetShiftEndSlip()
        {
            // The slip type depends on the till-start record, which must match both the current
            // staff id and sync id to produce the store-close variant. Any service call that
            // returns null leaves the matching list null on the slip.
            var tillStart = (await clockInService.GetTillStartDetails())?.data;
            CashierShiftEndSlip slip = tillStart != null && tillStart.AccessId == authenticator.CurrentStaff.id && tillStart.AccessSyncId == authenticator.CurrentStaff.syncId
                ? new CashierShiftEndStoreCloseSlip()
                {
                    listOtherSale = (await clockInService.GetOtherCashierSales())?.data,
                    listOtherExpectedMoney = (await clockInService.GetOtherCashierExpectedMoney())?.data,
                    listOtherRoundOff = (await clockInService.GetOtherCashierRoundOffStat())?.data,
                }
                : new CashierShiftEndSlip();
            // Fields common to both slip types are filled after the type is chosen. ToList copies
            // the view model's sales and expected-money collections into new lists owned by the
            // slip.
            slip.staffName = authenticator.CurrentStaff.FirstName + " " + authenticator.CurrentStaff.LastName;
            slip.startAmount = viewModel.Amount;
            slip.listSale = viewModel.Sales?.ToList();
            slip.listExpectedMoney = viewModel.ExpectedMoney?.ToList();
            // The cashier's own round-off figures come from the service, while sales and expected
            // money come from the view model.
            slip.listRoundOff = (await clockInService.GetRoundOffStat())?.data;
            slip.cashInHand = Convert.ToDecimal(viewModel.CashInHand);
            slip.cashShortOverAmountLabel = viewModel.CashShortLabel;
            slip.cashShortOverAmount = viewModel.CashShortAmount;
            slip.cashShortOverLabel = viewModel.CashShortReasonLabel;
            slip.cashShortOverReason = viewModel.CashShortReason;
            return slip;
        }

        /// <summary>
        /// Asks the slip service to render the slip, looks up the default printer, and prints to
        /// that printer's IP address inside Task.Run so the call does not block the UI thread. A
        /// null or failed response, null data, a missing default printer, or Print returning false
        /// all fall through to the single error message.
        /// </summary>
        private async Task PrintShiftEndSlip(CashierShiftEndSlip slip)
        {
            var response = await slipService.GetShiftEndSlip(slip);
            var defaultPrinter = (await slipService.GetDefaultPrinter())?.data;
            if (response != null && response.status && response.data != null && defaultPrinter != null)
            {
                var printerService = printerServiceResolver(PrinterModel.EPSONTMm30);
                if (await Task.Run(() => printerService.Print(response.data, defaultPrinter.iPAddress, null)))
                {
                    messageStateManager.ShowSuccess("Cashier Closing Report Printed Successfully");
                    return;
                }
            }
            messageStateManager.ShowError("Failed to Print Cashier Closing Report");
        }
    }
}
