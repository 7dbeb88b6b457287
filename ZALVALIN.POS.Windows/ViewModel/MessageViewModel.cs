/*
 * Shows the window state's sync-data notification flag in the header, together with a command that
 * renavigates to the sync target. It keeps no copy of the flag: it reads through to the window
 * state. Whenever SyncDataNotificationChanged fires, it re-announces IsSyncDataNotification, and
 * it unsubscribes in Dispose.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The header notice that the cloud has updates for this store, leading to the sync screen
    /// </summary>
    public class MessageViewModel : BaseViewModel
    {
        public bool IsSyncDataNotification => windowStateManager.IsSyncDataNotification;

        public ICommand SyncCommand { get; }

        public MessageViewModel(IRenavigator syncRenavigator, IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
            windowStateManager.SyncDataNotificationChanged += OnSyncDataNotificationChanged;
            // The command only calls Renavigate and passes no parameter on.
            SyncCommand = new RelayCommandAlt(syncRenavigator.Renavigate);
        }

        private void OnSyncDataNotificationChanged()
        {
            NotifyPropertyChanged(nameof(IsSyncDataNotification));
        }

        public override void Dispose()
        {
            windowStateManager.SyncDataNotificationChanged -= OnSyncDataNotificationChanged;
            base.Dispose();
        }
    }
}
