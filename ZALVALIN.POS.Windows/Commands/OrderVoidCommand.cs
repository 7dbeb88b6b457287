/*
 * Carries out a manager-approved void or quantity cut on an order item. ExecuteAsync checks the
 * passcode typed into the approval dialog with IsStaffManagerAbove. If the approver has both a
 * positive id and a non-blank sync id, it records them on the order store. It then either deletes
 * the item or lowers its quantity, depending on the dialog's modification type, and in both cases
 * logs a waste entry with the chosen reason, comments and quantity before closing the dialog. A
 * failed passcode check is passed to the response handler.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Printer;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using MaterialDesignThemes.Wpf;
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using ZALVALIN.POS.Windows.Services.Interfaces;

namespace ZALVALIN.POS.Windows.Commands
{
    /// <summary>
    /// Works on the order store and the approval dialog's view model, which both share.
    /// </summary>
    public class OrderVoidCommand : BaseAsyncCommand
    {
        private readonly IAuthenticator authenticator;
        private readonly IMessageStateManager messageStateManager;
        private readonly IOrderStore orderStateManager;
        private readonly ManagerApprovalViewModel viewModel;
        private readonly IResponseHandler responseHandler;

        public OrderVoidCommand(ManagerApprovalViewModel viewModel, IWindowStateManager windowStateManager, IAuthenticator authenticator, IMessageStateManager messageStateManager, IOrderStore orderStateManager, IResponseHandler responseHandler)
            : base(windowStateManager)
        {
            this.viewModel = viewModel;
            this.authenticator = authenticator;
            this.messageStateManager = messageStateManager;
            this.orderStateManager = orderStateManager;
            this.responseHandler = responseHandler;
        }
        /// <summary>
        /// Always executable, so the passcode is checked only when the command runs.
        /// </summary>
        public override bool CanExecute()
        {
            return true;
        }
        
        public override async Task ExecuteAsync()
        {
            var response = await authenticator.IsStaffManagerAbove(viewModel.PassCode);
            // A null response or a false status skips to the error handler below.
            if(response != null && response.status)
            {
                var staff = response.data;
                    // These start at 0 and empty, so a response with no staff data fails the
                    // checks below and ends as unauthorized.
                    int approvedByStaffAccessId = 0;
                    string approvedByStaffAccessSyncId = String.Empty;
                    if(staff != null)
                    {
                        approvedByStaffAccessId = staff.id;
                        approvedByStaffAccessSyncId = staff.syncId;
                    }

                // Approval needs all three: a positive id, a non-blank sync id, and a Deleted
                // modification type.
                if (approvedByStaffAccessId  > 0 
                    && !string.IsNullOrWhiteSpace(approvedByStaffAccessSyncId) 
                    && viewModel.modificationType == ModificationType.Deleted)
                {
                    messageStateManager.HasError = false;
                    // The approver is stored on the order store before the item changes, so both
                    // ids are set when DeleteExistingItem and AddWasteItem run.
                    orderStateManager.ManagerAboveStaffAccessId = approvedByStaffAccessId;
                    orderStateManager.ManagerAboveStaffAccessSyncId = approvedByStaffAccessSyncId;
                    // Removes the item, then records the waste entry under the same identifier.
                    orderStateManager.DeleteExistingItem(viewModel.identifier);
                    orderStateManager.AddWasteItem(viewModel.identifier, viewModel.selectedReasonId, viewModel.selectedReasonSyncId, 
                    viewModel.Comments, viewModel.wastedQuantity,viewModel.isWaste);
                    // Closes the dialog host named "dialogData" only after the store has been
                    // updated.
                    windowStateManager.HideDialog("dialogData");
                }
                else if(approvedByStaffAccessId  > 0 
                    && !string.IsNullOrWhiteSpace(approvedByStaffAccessSyncId) 
                    && viewModel.modificationType == ModificationType.Updated)
                {
                    messageStateManager.HasError = false;
                    orderStateManager.ManagerAboveStaffAccessId = approvedByStaffAccessId;
                    orderStateManager.ManagerAboveStaffAccessSyncId = approvedByStaffAccessSyncId;
                    // For Updated, the item's quantity is lowered instead of the item being
                    // removed; the waste entry is added the same way.
                    orderStateManager.DecreaseQuantity(viewModel.identifier);
                    orderStateManager.AddWasteItem(viewModel.identifier, viewModel.selectedReasonId, viewModel.selectedReasonSyncId, 
                    viewModel.Comments, viewModel.wastedQuantity,viewModel.isWaste);
                    windowStateManager.HideDialog("dialogData");
                }
                else
                {
                    // Reached when the staff ids are missing, and also when a valid manager
                    // approves a modification type other than Deleted or Updated.
                    messageStateManager.HasError = true;
                    messageStateManager.MessageQueue.Enqueue("Unauthorized Access !");
                }
            }
            else
            {
                // The response passed here may be null.
                responseHandler.HandelErrorResponse(response);
            }
        }
    }
}
