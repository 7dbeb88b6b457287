/*
 * Sends the orders the user ticked in the not-synced list to the cloud one at a time, reports each
 * result through the message queue, and hides each order that synced. Execute first copies each
 * order's selection into IsSyincing, then starts a thread-pool task and returns without waiting
 * for it. Inside that task every selected order becomes a SyncOrderRequest stamped with the
 * station's store and server ids, and all UI-facing changes go through the WPF dispatcher. When no
 * order is left visible, the task navigates away.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Linq;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using System.Threading.Tasks;
using System.Windows;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderSyncCommand : BaseCommand
    {
        /// <summary>
        /// The not-synced list whose Orders collection is read and changed from the background
        /// task.
        /// </summary>
        private readonly OrderNotSyncViewModel viewModel;
        private ISyncDataService syncDataService;

        public OrderSyncCommand(OrderNotSyncViewModel viewModel, IWindowStateManager windowStateManager,
        IMessageStateManager messageStateManager, IAuthenticator authenticator,
        IRenavigator renavigator, ISyncDataService syncDataService)
            : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.syncDataService = syncDataService;
        }
        public override void Execute(object parameter)
        {
            // Does nothing on a null view model or an empty or null order list.
            if (viewModel != null && viewModel.Orders != null && viewModel.Orders.Count > 0)
            {
                // Marks every order with its current selection before the background work starts,
                // so unselected orders end with IsSyincing false.
                viewModel.Orders.ToList().ForEach(x => {
                    x.IsSyincing = x.IsSelected;
                });

                // Not awaited, so Execute returns at once while the orders sync in the background.
                Task.Run(
                    async () =>
                    {
                        foreach (OrderDetails order in viewModel.Orders)
                            {
                                // The try sits inside the loop, so a failure on one order is
                                // reported and the loop moves on to the next.
                                try
                                {
                                    if (order.IsSelected)
                                    {
                                        SyncOrderRequest o = new SyncOrderRequest();
                                        o.orderId = order.id;
                                        // The store and server ids are taken from the
                                        // authenticator's station info for every request.
                                        o.StoreSyncId = authenticator.StationInfo.StoreSyncId;
                                        o.Identity = authenticator.StationInfo.ServerUDID;
                                        var response = await syncDataService.SyncCloudOnSettleOrder(o);
                                        // A null response and a false status both count as a
                                        // failure.
                                        if (response != null && response.status)
                                            {

                                                // Runs the message and order-flag updates on the UI
                                                // thread, because this code runs on a thread-pool
                                                // thread; Invoke blocks until they finish.
                                                Application.Current.Dispatcher.Invoke(()=>{
                                                    messageStateManager.HasError = false;
                                                    messageStateManager.MessageQueue.Enqueue("Order " + order.OrderNo + " Synced");
                                                    order.IsSelected = order.IsSyincing = false;
                                                    // Only a successful sync hides the order, and the
                                                    // check after the loop counts hidden orders.
                                                    order.Show = false;
                                                });
                                            }
                                            else
                                            {
                                             Application.Current.Dispatcher.Invoke(()=>{
                                                    messageStateManager.HasError = true;
                                                    messageStateManager.MessageQueue.Enqueue("Order " + order.OrderNo + " not Synced");
                                                    order.IsSelected = order.IsSyincing = false;
                                              });
                                            }
                                    }
                                }
                                catch
                                {
                                // An exception from building the request or from the call gives
                                // the same "not Synced" result as a failed response.
                                Application.Current.Dispatcher.Invoke(()=>{
                                                messageStateManager.HasError = true;
                                                messageStateManager.MessageQueue.Enqueue("Order " + order.OrderNo + " not Synced");
                                                order.IsSelected = order.IsSyincing = false;
                                   });
                                }
                            }

                        // Navigates away only after every order is hidden. For example, with 3
                        // orders where 2 synced and 1 failed, one order still shows and the view
                        // stays.
                        if(viewModel.Orders.Where(x=>x.Show).Count() == 0)
                            renavigator.Renavigate();
                    }
                );


            }


        }
    }
}
