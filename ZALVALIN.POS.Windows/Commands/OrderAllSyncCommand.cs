/*
 * Sends every order in the not-synced list to the cloud sync service. Each order is first marked
 * selected and syncing. A background task then posts one request per selected order, carrying its
 * id plus the store sync id and server identity from the station info. Success hides the order,
 * while a failed response or an exception deselects it with an error message, and these changes
 * run through the dispatcher. When no order remains shown, the not-synced flag is cleared and the
 * renavigator called.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderAllSyncCommand : BaseCommand
    {
        private readonly OrderNotSyncViewModel viewModel;
        private ISyncDataService syncDataService;

        public OrderAllSyncCommand(OrderNotSyncViewModel viewModel, IWindowStateManager windowStateManager, IMessageStateManager messageStateManager, IAuthenticator authenticator, IRenavigator renavigator, ISyncDataService syncDataService) : base(authenticator, renavigator, messageStateManager, windowStateManager)
        {
            this.viewModel = viewModel;
            this.syncDataService = syncDataService;
        }

        public override void Execute(object parameter)
        {
            if (viewModel != null && viewModel.Orders != null && viewModel.Orders.Count > 0)
            {
                viewModel.Orders.ToList().ForEach(x =>
                {
                    x.IsSelected = true;
                    x.IsSyincing = x.IsSelected;
                });
                // The task is not awaited, so Execute returns once the flags are set and the
                // syncing carries on in the background.
                Task.Run(async () =>
                {
                    foreach (OrderDetails order in viewModel.Orders)
                    {
                        try
                        {
                            if (order.IsSelected)
                            {
                                SyncOrderRequest request = new SyncOrderRequest()
                                {
                                    orderId = order.id,
                                    StoreSyncId = authenticator.StationInfo.StoreSyncId,
                                    Identity = authenticator.StationInfo.ServerUDID
                                };
                                var response = await syncDataService.SyncCloudOnSettleOrder(request);
                                if (response != null && response.status)
                                {
                                    // Dispatcher.Invoke is synchronous, so the message is queued
                                    // and the order's Show, IsSelected and IsSyincing flags are
                                    // cleared on the UI thread before the loop moves on.
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        messageStateManager.HasError = false;
                                        messageStateManager.MessageQueue.Enqueue($"Order {order.OrderNo} Synced");
                                        order.Show = order.IsSelected = order.IsSyincing = false;
                                    });
                                }
                                else
                                {
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        messageStateManager.HasError = true;
                                        messageStateManager.MessageQueue.Enqueue($"Order {order.OrderNo} not Synced");
                                        // A failed order stays shown, which keeps the screen open
                                        // after the loop.
                                        order.IsSelected = order.IsSyincing = false;
                                    });
                                }
                            }
                        }
                        catch
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                messageStateManager.HasError = true;
                                messageStateManager.MessageQueue.Enqueue($"Order {order.OrderNo} not Synced");
                                order.IsSelected = order.IsSyincing = false;
                            });
                        }
                    }

                    // Checked after every order has been tried. Because each update above used the
                    // synchronous Invoke, every Show change has been applied by this point.
                    if (viewModel.Orders.Where(x => x.Show).Count() == 0)
                    {
                        windowStateManager.OrderNotSync = false;
                        renavigator.Renavigate();
                    }
                });
            }
        }
    }
}
