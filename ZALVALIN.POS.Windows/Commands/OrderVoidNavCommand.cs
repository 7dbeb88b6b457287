/*
 * Locks the current order before the manager-approval dialog for a void opens. ExecuteAsync goes
 * ahead only when the order store holds a saved order (id above 0) with at least one item not
 * marked Deleted. It builds a lock model through the authenticator and sends it to the order
 * service. The dialog opens only when the lock is granted; otherwise the failure is reported
 * through both the message manager and the response handler.
 */
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.Stores;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using System.Net.NetworkInformation;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.POS.Windows.Services.Interfaces;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderVoidNavCommand : BaseAsyncCommand
    {
        private IOrderService orderService;
        private readonly IResponseHandler responseHandler;
        private readonly OrderDetailsViewModel viewModel = null;
        private readonly IOrderStore orderStateManager = null;
        /// <summary>
        /// No renavigator is given to the base, and authenticator and messageStateManager are used
        /// through the base.
        /// </summary>
        public OrderVoidNavCommand(
        OrderDetailsViewModel viewModel,IOrderStore orderStateManager,
        IWindowStateManager windowStateManager, IOrderService orderService, IAuthenticator authenticator, IMessageStateManager messageStateManager, IResponseHandler responseHandler) : base(authenticator, null, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.orderStateManager = orderStateManager;
            this.orderService = orderService;
            this.responseHandler = responseHandler;
        }
        public override bool CanExecute()
        {
            return true;
        }
        
        public override async Task ExecuteAsync()
        {
            if (viewModel != null)
            {
                    // Needs a saved order and at least one item not marked Deleted; an order whose
                    // items are all deleted does nothing.
                    if (orderStateManager.Order != null && orderStateManager.Order.id > 0 
                    && orderStateManager.OrderItems != null && orderStateManager.OrderItems.Count > 0
                    && orderStateManager.OrderItems.Where(x=> x.modificationType != ModificationType.Deleted).Count() > 0)
                    {
                        // Repeats part of the check above, so it is always true at this point.
                        if (orderStateManager.Order != null && orderStateManager.Order.id > 0)
                        {
                         var RecLockModel = authenticator.GetOrderLockModel
                                                (orderStateManager.Order.id,
                                                orderStateManager.Order.OrderType,
                                                4);

                            // A null lock model ends the command without any message.
                            if (RecLockModel != null)
                            {
                                var response = await orderService.Lock(RecLockModel);
                                if (response != null && response.status)
                                {
                                    // The approval dialog opens only after the order lock
                                    // succeeds.
                                    viewModel.ShowManagerApprovalDialog();
                                }
                                else
                                {
                                    // A failed lock is both shown as a lock notice and passed to
                                    // the general error handler.
                                    messageStateManager.NotifyOrderLock(response);
                                    responseHandler.HandelErrorResponse(response);
                                }
                            }
                        }
                    }
            }
            
        }
    }
}
