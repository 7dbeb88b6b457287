/*
 * Lists orders that are marked as locked and lets the user unlock one order or all of them. The
 * constructor builds confirmation-box commands that wrap the unlock commands, sets an empty
 * order-number filter and starts the first load. InitializeAsync and both UnLock overloads follow
 * one pattern. Each shows the spinner, calls the order service and hides the spinner, then
 * replaces listItem with the returned data and queues the service message with HasError taken from
 * the response status. Each ends by recomputing noRecord.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class LockedOrdersViewModel : BaseViewModel
    {
        #region Dependency Injecttion
        private readonly IOrderService orderSevice;
        #endregion
        #region Constructor
        public LockedOrdersViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager
            , IHelperService helperService
            , IOrderService orderSevice
            , IRenavigator renavigator
            , IViewModelFactory viewModelFactory
            , INavigator navigator)
        {
            this.windowStateManager = windowStateManager;
            this.orderSevice = orderSevice;
            this.messageStateManager = messageStateManager;
            // Returns the user to the previous screen through the injected renavigator.
            BackToAllOrdersCommand = new BackToAllOrdersCommand(renavigator);
            SearchOrderCommand = new LockedOrdersSearchCommand(this);
            // The confirmation box runs UnlockAllOrderCommand only after the user accepts; the
            // command receives this view model so it can call back into UnLock.
            UnLockAllOrdersConfirmationBoxOpenCommand = new ConfirmationBoxOpenCommand(this, windowStateManager, viewModelFactory,
                navigator,
                "UNLOCK ALL ORDERS"," Are You Sure you want to unlock all orders? Make sure no order is locked by any staff before unlock"
                ,new UnlockAllOrderCommand(windowStateManager , this));
            UnLockOrderConfirmationBoxOpenCommand = new ConfirmationBoxOpenCommand(this, windowStateManager, viewModelFactory,
                navigator,
                "UNLOCK ORDER", " Are You Sure you want to unlock order? Make sure order is locked by any staff before unlock"
                , new UnlockOrderCommand(windowStateManager,this));
            // Set before InitializeAsync starts, so the first GetAllLocked call gets an empty
            // filter rather than null.
            OrderNo = string.Empty;
            // Holds the first load's task; exceptions from it are captured in the task rather than
            // thrown from the constructor.
            Initialization = InitializeAsync();
        }
        #endregion
        #region Object Factory
        public static LockedOrdersViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager
            , IHelperService helperService
            , IOrderService orderSevice
            , IRenavigator renavigator
            , IViewModelFactory viewModelFactory
            , INavigator navigator)
        {
            return new LockedOrdersViewModel(authenticator, messageStateManager, windowStateManager, helperService, orderSevice, renavigator, viewModelFactory,navigator);
        }
        #endregion
        #region General
        public Task Initialization { get; private set; }
        private string _OrderNo;
        public string OrderNo { get => _OrderNo; set { _OrderNo = value; NotifyPropertyChanged(nameof(OrderNo)); } }
       
        private ObservableCollection<LockedOrderFullDetails> _listItem;
        /// <summary>
        /// The setter replaces the whole collection and notifies on listItem, so every reload
        /// rebinds the list instead of editing items in place.
        /// </summary>
        public ObservableCollection<LockedOrderFullDetails> listItem { get => _listItem; set { _listItem = value; NotifyPropertyChanged(nameof(listItem)); } }

        private bool _noRecord;
        public bool noRecord { get => _noRecord; set { _noRecord = value; NotifyPropertyChanged(nameof(noRecord)); } }
        public ICommand BackToAllOrdersCommand { get; }
        public ICommand SearchOrderCommand { get; }
        public ICommand UnLockAllOrdersConfirmationBoxOpenCommand { get; }
        public ICommand UnLockOrderConfirmationBoxOpenCommand { get; }

        /// <summary>
        /// Queries locked orders filtered by the current OrderNo and rebuilds the list from the
        /// response.
        /// </summary>
        public async Task InitializeAsync()
        {
            windowStateManager.ShowSpinner();
            var response = await orderSevice.GetAllLocked(OrderNo);
            windowStateManager.HideSpinner();
            // A null response leaves listItem unchanged and only reports a generic error, so
            // noRecord below reflects the previous list.
            if (response != null)
            {
                this.listItem = new ObservableCollection<LockedOrderFullDetails>(response.data);
                messageStateManager.HasError = !response.status;
                // The service message is queued on both success and failure; only HasError tells
                // them apart.
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            // noRecord is true when no list was ever loaded or the latest one is empty; for
            // example, a null response on the first load leaves listItem null and gives true.
            noRecord = listItem == null || listItem.Count == 0;
        }
        /// <summary>
        /// Unlocks the given order ids and shows the list the service returns after the unlock.
        /// </summary>
        public async Task UnLock(List<int> listOrder)
        {
            windowStateManager.ShowSpinner();
            var response = await orderSevice.UnLock(listOrder);
            windowStateManager.HideSpinner();
            if (response != null)
            {
                this.listItem = new ObservableCollection<LockedOrderFullDetails>(response.data);
                messageStateManager.HasError = !response.status;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            noRecord = listItem == null || listItem.Count == 0;
        }
        /// <summary>
        /// Unlocks a single order by its order number, with the same response handling as the other
        /// overload.
        /// </summary>
        public async Task UnLock(string orderNo)
        {
            windowStateManager.ShowSpinner();
            var response = await orderSevice.UnLock(orderNo);
            windowStateManager.HideSpinner();
            if (response != null)
            {
                this.listItem = new ObservableCollection<LockedOrderFullDetails>(response.data);
                messageStateManager.HasError = !response.status;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            noRecord = listItem == null || listItem.Count == 0;
        }
        #endregion
    }
}
