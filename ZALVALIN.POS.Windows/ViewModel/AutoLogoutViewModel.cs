/*
 * Shows a countdown dialog before an automatic logout and carries out the logout when it runs out.
 * The constructor sets the displayed countdown, starts a one-second dispatcher timer and registers
 * AutoLogout with the window state manager, which decides when the logout fires. Continue stops
 * the countdown, cancels the pending logout and schedules the dialog to appear again later.
 * AutoLogout stops the timer, closes the dialog and cancels the related schedules, unlocks the
 * current order when it has a positive id, then logs out and navigates to the PIN screen.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using enumOrderType = ZALVALIN.Domain.Common.Models.enumOrderType;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class AutoLogoutViewModel : BaseViewModel
    {
        private readonly IRecursiveTaskScheduler recursiveTaskScheduler;
        private readonly IRenavigator pinRenavigator;
        private readonly IAuthenticator authenticator;
        private readonly IOrderStore orderStateManager;
        private readonly Domain.Station.Interfaces.Services.IOrderService orderService;
        public ICommand continueCommand { get; }

        public AutoLogoutViewModel(
            IWindowStateManager windowStateManager,
            IRecursiveTaskScheduler recursiveTaskScheduler,
            IRenavigator pinRenavigator,
            IAuthenticator authenticator,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager,
            Domain.Station.Interfaces.Services.IOrderService orderService)
        {
            this.windowStateManager = windowStateManager;
            this.recursiveTaskScheduler = recursiveTaskScheduler;
            this.pinRenavigator = pinRenavigator;
            this.authenticator = authenticator;
            continueCommand = new RelayCommand(Continue);
            // The order store is resolved once, from the order type the app has at construction,
            // so AutoLogout checks that store's order.
            orderStateManager = orderStateManagerResolver(appStateManager.OrderType);
            this.orderService = orderService;

            // The "c" format shows the full time before the first tick, so 90 seconds displays as
            // 00:01:30.
            AutoLogoutCountDown = TimeSpan.FromSeconds(windowStateManager.AutoLogoutSeconds).ToString(@"c");
            ScheduleAutoLogout();
        }

        public static AutoLogoutViewModel CreateInstance(
            IWindowStateManager windowStateManager,
            IRecursiveTaskScheduler recursiveTaskScheduler,
            IRenavigator pinRenavigator,
            IAuthenticator authenticator,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver,
            IAppStateManager appStateManager,
            Domain.Station.Interfaces.Services.IOrderService orderService)
        {
            var viewModel = new AutoLogoutViewModel(windowStateManager, recursiveTaskScheduler, pinRenavigator, authenticator, orderStateManagerResolver, appStateManager, orderService);


            return viewModel;
        }

        private string _autoLogoutCountDown;
        public string AutoLogoutCountDown
        {
            get => _autoLogoutCountDown;
            set
            {
                _autoLogoutCountDown = value;
                NotifyPropertyChanged("AutoLogoutCountDown");
            }
        }

        private void StartAutoLogoutCountDown()
        {
            _time = TimeSpan.FromSeconds(windowStateManager.AutoLogoutSeconds);
            // Each tick shows the current value and then subtracts one second. With 3 seconds the
            // ticks show 00:00:03, 00:00:02, 00:00:01 and 00:00:00, and the timer stops on the
            // tick that shows zero.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
            {
                this.AutoLogoutCountDown = _time.ToString(@"c");
                if (_time == TimeSpan.Zero) _timer.Stop();
                _time = _time.Add(TimeSpan.FromSeconds(-1));
            }, Application.Current.Dispatcher);
            _timer.Start();
        }

        private DispatcherTimer _timer;
        private TimeSpan _time;

        private void ScheduleAutoLogout()
        {
            StartAutoLogoutCountDown();
            // The window state manager is handed AutoLogout as the callback to run when the logout
            // comes due, so the countdown and the real logout are timed separately.
            windowStateManager.ScheduleAutoLogout(AutoLogout);
        }

        private async Task AutoLogout()
        {
            // The timer and every pending schedule are stopped before the awaited unlock and
            // logout, so no countdown tick or new dialog runs during them.
            _timer.Stop();
            windowStateManager.ShowMessageBox = false;
            windowStateManager.HideDialog("dialogAutoLogout");
            windowStateManager.CancelSyncDataNotification();
            windowStateManager.CancelAutoLogout();
            windowStateManager.UnScheduleShowAutoLogout();

            // Only an order whose id is above zero is unlocked; a missing store, a missing order
            // or an id of zero or less goes straight to logout.
            if (orderStateManager != null && orderStateManager.Order != null && orderStateManager.Order.id > 0)
            {
                await UnlockOrder();
            }
            await authenticator.LogOut();
            pinRenavigator.Renavigate();
        }

        private void Continue(object o)
        {
            // Cancelling the pending logout and scheduling the dialog again restarts the cycle
            // without logging out.
            _timer.Stop();
            windowStateManager.CancelAutoLogout();
            windowStateManager.ScheduleShowAutoLogout();
            windowStateManager.HideDialog("dialogAutoLogout");
        }

        private async Task UnlockOrder()
        {
            var lockDetails = authenticator.GetOrderLockModel(orderStateManager.Order.id, orderStateManager.Order.OrderType, 2);
            // When the authenticator returns no lock details, no unlock call is made.
            if (lockDetails != null)
            {
                await orderService.UnLock(lockDetails);
            }
        }
        #region Dispose

        ~AutoLogoutViewModel()
        {
            Dispose();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion
    }
}
