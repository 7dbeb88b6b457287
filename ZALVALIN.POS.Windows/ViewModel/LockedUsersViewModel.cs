/*
 * Lists staff who are currently logged in, minus the staff member using this screen, and lets the
 * user log out one or all of them. The constructor builds confirmation-box commands that wrap the
 * logout commands, clears the search text and starts the first load. InitializeAsync and both
 * UnLock overloads show the spinner and call the account service. Each then passes the returned
 * list through FilterStaff, queues the service message with HasError taken from the status, hides
 * the spinner and recomputes noRecord. FilterStaff reads authenticator.CurrentStaff, so a staff
 * member must be logged in when any of these run.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.ViewModels;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class LockedUsersViewModel : BaseViewModel, IAsyncInitialization
    {
        #region Dependency Injecttion
        private readonly IAccountService accountSevice;
        /// <summary>
        /// Kept only so FilterStaff can exclude the current staff member from the list.
        /// </summary>
        private readonly IAuthenticator authenticator;
        #endregion
        #region Constructor
        public LockedUsersViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager
            , IHelperService helperService
            , IAccountService accountSevice
            , IRenavigator renavigator
            , IViewModelFactory viewModelFactory
            , INavigator navigator)
        {
            this.windowStateManager = windowStateManager;
            this.accountSevice = accountSevice;
            this.authenticator = authenticator;
            this.messageStateManager = messageStateManager;
            BackToAllOrdersCommand = new BackToAllOrdersCommand(renavigator);
            SearchCommand = new LockedUsersSearchCommand(this);
            // The confirmation box runs UnlockAllUserCommand only after the user accepts; the
            // command gets this view model so it can call UnLock.
            UnLockAllUsersConfirmationBoxOpenCommand = new ConfirmationBoxOpenCommand(this, windowStateManager, viewModelFactory,
                navigator,
                "LOGOUT ALL STAFF", " Are You Sure you want to logout staff? Make sure no staff is login to any station"
                , new UnlockAllUserCommand(windowStateManager, this));
            UnLockUserConfirmationBoxOpenCommand = new ConfirmationBoxOpenCommand(this, windowStateManager, viewModelFactory,
                navigator,
                "LOGOUT STAFF", " Are You Sure you want to logout staff? Make sure staff is not login to any station"
                , new UnlockUserCommand(windowStateManager, this));
            // Set before InitializeAsync so the first GetAllLoginStaff call gets an empty search
            // rather than null.
            SearchedText = String.Empty;
            Initialization = InitializeAsync();
        }
        #endregion
        #region Object Factory
        public static LockedUsersViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager
            , IHelperService helperService
            , IAccountService accountSevice
            , IRenavigator renavigator
            , IViewModelFactory viewModelFactory
            , INavigator navigator)
        {
            return new LockedUsersViewModel(authenticator, messageStateManager, windowStateManager, helperService, accountSevice, renavigator, viewModelFactory, navigator);
        }
        #endregion
        #region General
        public Task Initialization { get; private set; }
        private string _SearchedText;
        public string SearchedText { get => _SearchedText; set { _SearchedText = value; NotifyPropertyChanged(nameof(SearchedText)); } }
        private ObservableCollection<StaffUserViewModel> _listItem;
        public ObservableCollection<StaffUserViewModel> listItem { get => _listItem; set { _listItem = value; NotifyPropertyChanged(nameof(listItem)); } }

        private bool _noRecord;
        public bool noRecord { get => _noRecord; set { _noRecord = value; NotifyPropertyChanged(nameof(noRecord)); } }
        public ICommand BackToAllOrdersCommand { get; }
        public ICommand SearchCommand { get; }
        public ICommand UnLockAllUsersConfirmationBoxOpenCommand { get; }
        public ICommand UnLockUserConfirmationBoxOpenCommand { get; }

        /// <summary>
        /// Loads logged-in staff matching SearchedText, then clears the text, so the next call
        /// searches with an empty string unless new text is entered.
        /// </summary>
        public async Task InitializeAsync()
        {
            windowStateManager.ShowSpinner();
            var response = await accountSevice.GetAllLoginStaff(SearchedText);
            if (response != null)
            {
                // FilterStaff always returns a list, so a non-null response never leaves listItem
                // null.
                this.listItem = new ObservableCollection<StaffUserViewModel>(FilterStaff(response.data));
                messageStateManager.HasError = !response.status;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            // The spinner is hidden only after the response has been handled.
            windowStateManager.HideSpinner();
            noRecord = this.listItem == null || this.listItem.Count == 0;
            SearchedText = string.Empty;
        }
        #endregion
        /// <summary>
        /// Logs out the given staff ids and rebuilds the list from the service's reply, still
        /// excluding the current staff member.
        /// </summary>
        public async Task UnLock(List<string> listStaff)
        {
            windowStateManager.ShowSpinner();
            var response = await accountSevice.LogoutStaff(listStaff);
            if (response != null)
            {
                this.listItem = new ObservableCollection<StaffUserViewModel>(FilterStaff(response.data));
                messageStateManager.HasError = !response.status;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            windowStateManager.HideSpinner();
            noRecord = this.listItem == null || this.listItem.Count == 0;
        }
        /// <summary>
        /// Logs out a single staff id, with the same response handling as the list overload.
        /// </summary>
        public async Task UnLock(string staffId)
        {
            windowStateManager.ShowSpinner();
            var response = await accountSevice.LogoutStaff(staffId);
            if (response != null)
            {
                this.listItem = new ObservableCollection<StaffUserViewModel>(FilterStaff(response.data));
                messageStateManager.HasError = !response.status;
                messageStateManager.MessageQueue.Enqueue(response.message);
            }
            else
            {
                messageStateManager.HasError = true;
                messageStateManager.MessageQueue.Enqueue("Something went wrong please try after sometime");
            }
            windowStateManager.HideSpinner();
            noRecord = this.listItem == null || this.listItem.Count == 0;
        }
        /// <summary>
        /// Returns a new list without the current staff member; a null or empty input gives an
        /// empty list, which makes noRecord true.
        /// </summary>
        private List<StaffUserViewModel> FilterStaff(List<StaffUserViewModel> listStaff)
        {
            if (listStaff != null && listStaff.Count > 0)
            {
                // Drops entries whose Id equals the current staff's accessId; with Ids A, B and C
                // and accessId B, the result is A and C.
                return listStaff.Where(x => x.Id != authenticator.CurrentStaff.accessId).ToList();
            }
            else
                return new List<StaffUserViewModel>();
        }
    }
}
