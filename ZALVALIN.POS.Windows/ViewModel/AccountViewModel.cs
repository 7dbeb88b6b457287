/*
 * Exposes the signed-in staff member's name, picture, role, designation and clock state to the
 * account view, and builds its logout, clock-out and locked users/orders commands. Most values are
 * read live from the shared authenticator. The view learns of changes only because the
 * authenticator's two events are turned into property change notifications here. Dispose, which
 * the finalizer also reaches, detaches those handlers.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.ComponentModel;
using System.Windows.Input;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class AccountViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private readonly IAuthenticator authenticator;
        /// <summary>
        /// Copied from CurrentStaff on each staff change, rather than read live like the other
        /// properties.
        /// </summary>
        private string _ProfilePic { get; set; }

        /// <summary>
        /// With no current staff, the lifted LevelId &lt;= 2 test is false, so only the second
        /// clause can apply; for example, level 3, clocked in, with no bank or cashier session
        /// gives false.
        /// </summary>
        public bool isClockedIn => authenticator.CurrentStaff?.LevelId <= 2 && authenticator.IsClockedIn
            || authenticator.IsClockedIn && (authenticator.IsStaffBankIn || authenticator.IsCashierIn);

        /// <summary>
        /// Depends on both staff and clock state, so both handlers below raise it; a staff member
        /// of level 2 or lower who is not required to clock in qualifies without clocking in.
        /// </summary>
        public bool hasOwnerRights => (authenticator.CurrentStaff?.LevelId <= 2 && authenticator.CurrentStaff?.IsClockInRequired == false) || authenticator.IsClockedIn;

        /// <summary>
        /// With no current staff this yields a single space, because C# concatenation treats null
        /// as empty.
        /// </summary>
        public string DisplayName => authenticator.CurrentStaff?.FirstName + " " + authenticator.CurrentStaff?.LastName;

        public string ProfilePic
        {
            get { return _ProfilePic; }
            set
            {
                _ProfilePic = value;
                NotifyPropertyChanged("ProfilePic");
            }
        }

        public string Role => authenticator.CurrentStaff?.Role;
        public string Designation => authenticator.CurrentStaff?.Designation;

        public ICommand LogoutCommand { get; }
        public ICommand ClockoutInitCommand { get; }
        public ICommand LockedUsersCommand { get; }
        public ICommand LockedOrdersCommand { get; }

        public AccountViewModel(IAuthenticator authenticator, IRenavigator pinRenavigator, IRenavigator staffBankClockInRenavigator, IRenavigator cashierClockInRenavigator,
            IWindowStateManager windowStateManager, IMessageStateManager messageStateManager,
            INavigator navigator, IAppStateManager appStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, IOrderService orderService, 
            IRenavigator lockedUsersRenavigator, IRenavigator lockedOrdersRenavigator,
            IResponseHandler responseHandler)
        {
            this.authenticator = authenticator;
            authenticator.StaffStateChanged += OnCurrentAccountChanged;
            authenticator.ClockStateChanged += OnCurrentAccountClockChanged;

            // The order store is resolved once, from the order type current at construction; a
            // later change of appStateManager.OrderType does not reach this command.
            LogoutCommand = new LogoutCommand(this, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManagerResolver(appStateManager.OrderType), orderService, responseHandler);

            ClockoutInitCommand = new ClockoutInitCommand(authenticator, windowStateManager, staffBankClockInRenavigator, cashierClockInRenavigator, messageStateManager, navigator);

            LockedUsersCommand = new LockedUsersCommand(windowStateManager, lockedUsersRenavigator);
            LockedOrdersCommand = new LockedOrdersCommand(windowStateManager, lockedOrdersRenavigator);
        }

        private void OnCurrentAccountChanged()
        {
            NotifyPropertyChanged("DisplayName");
            ProfilePic = authenticator.CurrentStaff?.ProfilePic;
            NotifyPropertyChanged("Role");
            NotifyPropertyChanged("Designation");
            NotifyPropertyChanged("hasOwnerRights");
        }

        private void OnCurrentAccountClockChanged()
        {
            NotifyPropertyChanged("isClockedIn");
            NotifyPropertyChanged("hasOwnerRights");
        }

        /// <summary>
        /// Routes finalization through Dispose so the handlers are detached on that path too.
        /// </summary>
        ~AccountViewModel()
        {
            this.Dispose();
        }

        public override void Dispose()
        {
            authenticator.StaffStateChanged -= OnCurrentAccountChanged;
            authenticator.ClockStateChanged -= OnCurrentAccountClockChanged;
            base.Dispose();
        }
    }
}
